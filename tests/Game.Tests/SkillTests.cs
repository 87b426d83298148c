/*
 * Opens Stage1, gives the player a skill by dropping its pickup at (1.5, -7.5) and pressing E, and
 * then fires it with mouse, key and click commands. Each test checks the hit points, pooled effect
 * clones, sounds and UI that follow. Place, Foe and Boss put prefab clones on the ground line.
 * Clones finds copies of a prefab by name, and Gone checks that they were all parked inactive
 * under Trash. Hit points are traced from 500 for the boss and 15 for a rush enemy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// Each skill taken from its pickup and cast at enemies (and a boss where its script hits bosses).
public class SkillTests : GameTest
{
    void Begin(string skill)
    {
        Open("Stage1");
        Run("wait 10");
        Place(skill + "Skill", 1.5f, -7.5f);
        Run("wait 1", "key E");
    }

    static GameObject Place(string prefab, float x, float y)
    {
        GameObject g = Object.Instantiate(Obj(prefab));
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static Enemy Foe(float x, string prefab = "RushEnemy")
    {
        return Place(prefab, x, -7.5f).GetComponent<Enemy>();
    }

    // The boss as bossRoomManager.enterPlayer sets it up, standing still in the spawn room.
    static BossParent Boss(float x)
    {
        BossParent boss = Place("Stage1Boss", x, -6.5f).GetComponent<BossParent>();
        bossRoomManager room = All<bossRoomManager>().First();
        boss.myRoom = room.myRoom;
        boss.room = room;
        room.setProperties(boss);
        return boss;
    }

    /// <summary>
    /// Matching the name plus "(" keeps "Explosion" from also counting "Explosion_Player" or
    /// "FireballSkill" clones.
    /// </summary>
    static GameObject[] Clones(string prefab)
    {
        return Host.AllObjects().Where(g => g.name?.StartsWith(prefab + "(") == true).ToArray();
    }

    static void Gone(string prefab)
    {
        // When there are no clones Assert.All passes, so this call alone does not prove that a
        // clone was made.
        Assert.All(Clones(prefab), g => Assert.True(!g.activeSelf && g.transform.parent.name == "Trash"));
    }

    // Damages below are the scripts' base damage times 1.2, the spell stat's multiplier at spell 1.
    [Fact]
    public void J15_Fireball()
    {
        Begin("Fireball");
        Enemy enemy = Foe(5);
        BossParent boss = Boss(-6);
        Run("mouse 5 -7.5", "click 3", "wait 40");
        // 15 − 6 = 9: one hit of 5 × 1.2. The boss's 494 below is the same 6 off 500.
        Assert.Equal(9f, enemy.curHp, 3);
        Gone("Fireball");
        Run("mouse -6 -6.5", "click 3", "wait 40");
        Assert.Equal(494f, boss.curHp, 3);
        Assert.Equal("494 / 500", boss.hpText.text);
        // Each cast made its own clone, and both are now parked.
        Assert.Equal(2, Clones("Fireball").Length);
        Gone("Fireball");
    }

    [Fact]
    public void J16_Wave()
    {
        Begin("Wave");
        BossParent boss = Boss(-5);
        Run("mouse 0 -7", "key A", "click 3", "wait 60");
        // After key A the cast reaches the boss on the left, and after key D the enemy on the
        // right; each cast lands four hits of 3 × 1.2 = 3.6.
        Assert.Equal(500f - 4 * 3.6f, boss.curHp, 3);
        Gone("Wave");
        Enemy enemy = Foe(4);
        Run("key D", "click 3", "wait 60");
        Assert.Equal(15f - 4 * 3.6f, enemy.curHp, 3);
        Gone("Wave");
    }

    [Fact]
    public void J17_Thunder()
    {
        Begin("Thunder");
        Enemy enemy = Foe(1.2f);
        BossParent boss = Boss(2.6f);
        Run("mouse 1.4 -7", "key Alpha1 28", "wait 10");
        Assert.True(enemy.isDead);
        // 500 − 482 = 18, which is 15 × 1.2; the enemy and the boss both stand within the strike
        // at 1.4.
        Assert.Equal(482f, boss.curHp, 3);
        Assert.NotEmpty(Clones("Thunder"));
        Run("wait 50");
        Assert.Empty(Clones("Thunder"));
    }

    [Fact]
    public void J18_Needle()
    {
        Begin("Needle");
        Enemy enemy = Foe(4);
        BossParent boss = Boss(-4);
        Run("key Alpha1 17", "wait 50");
        Assert.True(enemy.isDead);
        // Two of the twelve needles reach the boss's 3x3 box.
        Assert.Equal(464f, boss.curHp, 3);
        // The needles are pooled rather than destroyed, so all twelve clones remain.
        Run("wait 300");
        Assert.Equal(12, Clones("Needle").Length);
        Gone("Needle");
    }

    [Fact]
    public void J19_Explosion()
    {
        Begin("Explosion");
        Enemy enemy = Foe(1.5f), outside = Foe(5);
        Run("mouse 1 -7.5", "key Alpha1 17", "wait 60");
        // The explosion has not struck after 60 steps. The next 20 steps bring the enemy to 15 −
        // 10 × 1.2 = 3, while the enemy at x = 5 stays out of reach.
        Assert.Equal(15f, enemy.curHp);
        Assert.Single(Clones("Explosion_Player"));
        Run("wait 20");
        Assert.Equal(3f, enemy.curHp, 3);
        Assert.Equal(15f, outside.curHp);
        Gone("Explosion");
        Gone("Explosion_Player");
    }

    [Fact]
    public void J20_Spark()
    {
        Begin("Spark");
        Enemy enemy = Foe(1.2f);
        BossParent boss = Boss(2.6f);
        // Spark's script never removes its effect, so it stays where it struck.
        Run("mouse 1.6 -7.5", "key Alpha2 28", "wait 10");
        Assert.True(enemy.isDead);
        // The same 18 as Thunder: 15 × 1.2.
        Assert.Equal(482f, boss.curHp, 3);
    }

    [Fact]
    public void J21_Meteor()
    {
        Begin("Meteor");
        Enemy enemy = Foe(1.5f);
        BossParent boss = Boss(-2);
        Run("mouse 1.5 -5", "key Alpha2 53", "wait 30");
        Assert.True(enemy.isDead);
        Assert.Empty(Clones("Meteor"));
        Run("wait 250", "mouse -2 -5", "key Alpha2 53", "wait 10");
        // 500 − 464 = 36, which is 30 × 1.2 from a single meteor. Each cast plays one MeteorHit
        // sound and leaves no Meteor clone.
        Assert.Equal(464f, boss.curHp, 3);
        Assert.Empty(Clones("Meteor"));
        Assert.Equal(2, output.Count(l => l == "sound: MeteorHit"));
    }

    [Fact]
    public void J22_WarCry()
    {
        Begin("WarCry");
        Enemy enemy = Foe(1.5f);
        BossParent boss = Boss(-3);
        Run("mouse 1 -7.5", "key Alpha2 28", "wait 10");
        Assert.True(enemy.isDead);
        // 21.6 is 18 × 1.2; it is unchanged after 45 more steps, so the cry hits only once.
        Assert.Equal(478.4f, boss.curHp, 3);
        Run("wait 45");
        Gone("WarCry");
        Assert.Equal(478.4f, boss.curHp, 3);
    }

    [Fact]
    public void J23_FireCircle()
    {
        Begin("FireCircle");
        Enemy enemy = Foe(3);
        BossParent boss = Boss(-3);
        Run("mouse 0 -7", "key Alpha3 28", "wait 50");
        Assert.True(enemy.isDead);
        // A flame hurts an enemy every step it touches it, the boss once per pass.
        Assert.Equal(500f - 3 * 2.4f, boss.curHp, 3);
        // Two flames are still active after 50 steps; 1500 more steps park them all.
        Assert.Equal(2, Clones("FireCircle").Count(g => g.activeSelf));
        Run("wait 1500");
        Gone("FireCircle");
    }

    [Fact]
    public void J24_Heal()
    {
        Begin("Buff");
        Player.instance.curHp = 10;
        Run("key Alpha3 3", "wait 1");
        // The heal amount varies, so only a range is checked from the starting 10.
        Assert.InRange(Player.instance.curHp, 30, 100);
        Assert.Equal(Player.instance.curHp + " / 100", Get<Text>("HpText").text);
        Assert.Equal(50f, ManaManager.instance.curMana, 0);
        GameObject buff = Clones("Buff").Single();
        // The buff effect sits 0.45 below the player's position.
        Assert.Equal(Player.instance.transform.position.y - 0.45f, buff.transform.position.y, 3);
        Run("wait 150");
        Gone("Buff");
    }

    [Fact]
    public void J25_ManaRecovery()
    {
        Begin("ManaRecover");
        Run("key Alpha3 3");
        // Regen: 3.5 a second at spell 1, plus 5 for 20 seconds after the cast.
        float mana = ManaManager.instance.curMana;
        Assert.Equal(50f, mana, 0);
        Run("wait 50");
        // 8.5 is one second, 50 steps, of 3.5 plus 5.
        Assert.Equal(mana + 8.5f, ManaManager.instance.curMana, 1);
        Assert.Single(Clones("ManaRecover"));
        Run("wait 150");
        Assert.Empty(Clones("ManaRecover"));
        // 50 + 150 + 810 = 1010 steps, or 20.2 seconds, so the 20-second bonus has ended and the
        // next 50 steps give only the base 3.5.
        Run("wait 810");
        ManaManager.instance.curMana = 0;
        Run("wait 50");
        Assert.Equal(3.5f, ManaManager.instance.curMana, 1);
    }

    [Fact]
    public void J26_Gluttony()
    {
        Open("Stage1");
        Run("wait 10");
        Enemy right = Foe(1.5f), left = Foe(-1.5f);
        // 7.5 is exactly half of 15, not below it; the pair lose only 3 hit points in all.
        right.curHp = left.curHp = 7.5f;
        Run("key Q", "wait 8");
        Assert.Equal(HpManager.status.invincible, HpManager.instance.stat);
        Assert.Equal(4f, Player.instance.transform.localScale.y);
        Run("wait 10");
        Assert.Equal(1f, Player.instance.transform.localScale.y);
        Assert.Equal(12f, right.curHp + left.curHp);
        Assert.Equal(HpManager.status.idle, HpManager.instance.stat);
        // 0.38 seconds of the 3-second cooldown have passed; 140 more steps add 2.8 seconds and
        // fill the bar.
        Assert.Equal(0.38f / 3f, Get<Image>("GluttonyBar").fillAmount, 3);
        Run("wait 140");
        Assert.Equal(1f, Get<Image>("GluttonyBar").fillAmount);
    }

    [Fact]
    public void J27_SkillPanel()
    {
        Begin("Thunder");
        Place("WarCrySkill", 1.5f, -7.5f);
        Run("wait 1", "key E", "key F1");
        // F1 opens the panel and shows the cursor. The Key1 and Key2 texts describe the two picked
        // skills with their damage, and ClickButton shows the text for a slot with no skill.
        Assert.True(Obj("SkillPanel").activeSelf && Cursor.visible);
        Assert.Equal("커서 위치에 번개 기둥을 소환합니다.\n데미지:15", Get<Text>("Key1ButtonText").text);
        Assert.Equal("슬라임이 몬스터의 포효를 모방해 데미지를 줍니다.\n데미지:18", Get<Text>("Key2ButtonText").text);
        Assert.Equal("해당 키에 등록된 스킬이 없습니다!", Get<Text>("ClickButtonText").text);
        // Casting while the panel is open makes no thunder.
        Run("mouse 1 -7.5", "key Alpha1 30");
        Assert.Empty(Clones("Thunder"));
        Run("call Key1Button OnClick");
        Assert.True(Obj("SkillDeleteDialog").activeSelf);
        // Confirming the dialog removes Thunder's component and icon and frees its slot, so a
        // third pickup can be taken.
        Run("call SkillDeleteDialog OnClick", "wait 1");
        Assert.False(Obj("SkillDeleteDialog").activeSelf);
        Assert.Null(Player.instance.GetComponent<Attack_Thunder>());
        Assert.Empty(Clones("ThunderIcon"));
        Assert.Equal("해당 키에 등록된 스킬이 없습니다!", Get<Text>("Key1ButtonText").text);
        Place("NeedleSkill", 1.5f, -7.5f);
        Run("wait 1", "key E");
        Assert.NotNull(Player.instance.GetComponent<Attack_Needle>());
    }

    [Fact]
    public void GluttonyBelowHalfKillsAndFeedsByTypeOncePerCooldown()
    {
        Open("Stage1");
        Run("wait 10");
        Enemy magical = Foe(1.5f, "PoisonEnemy");
        // 7 is below half of 15, so the poison enemy dies and, being magical, feeds mana from 40
        // to 60.
        magical.curHp = 7;
        ManaManager.instance.curMana = 40;
        Run("key Q", "wait 12");
        Assert.True(magical.isDead);
        Assert.Equal("60 / 100", Get<Text>("ManaText").text);
        Assert.Contains("sound: Gluttony", output);
        Run("wait 100");
        Enemy physical = Foe(1.5f);
        physical.curHp = 7;
        Player.instance.curHp = 50;
        // 112 steps, or 2.24 seconds, after the first Q the cooldown still holds, so this Q does
        // nothing. The 25 more steps clear it, and the next kill raises the player from 50 to 57.
        Run("key Q", "wait 15");
        Assert.False(physical.isDead);
        Run("wait 25", "key Q", "wait 15");
        Assert.True(physical.isDead);
        Assert.Equal(57, Player.instance.curHp);
    }

    [Fact]
    public void SkillPanelEmptySlotKeepsDialogClosedAndClosingFreesSkills()
    {
        Begin("Thunder");
        // An empty slot opens no delete dialog; a second F1 closes the panel and allows casting
        // again.
        Run("key F1", "call ClickButton OnClick");
        Assert.False(Obj("SkillDeleteDialog").activeSelf);
        Run("wait 1", "key F1");
        Assert.False(Obj("SkillPanel").activeSelf);
        Assert.True(SkillParent.canActiveSkill);
        Run("mouse 1 -7.5", "key Alpha1 30");
        Assert.Single(Clones("Thunder"));
    }

    [Fact]
    public void SpellScalesDamageUpToTheTableEnd()
    {
        Begin("Fireball");
        BossParent boss = Boss(-6);
        // The 25 points raise spell from 1 to 26.
        StatusManager.instance.addStatPoint(25);
        // Spell 26 points past the 50-entry table; the last entry, 5.9, is used.
        Run("call StatusManager IncreaseSpell 25", "mouse -6 -6.5", "click 3", "wait 40");
        Assert.Equal(500f - 5 * 5.9f, boss.curHp, 3);
    }

    [Fact]
    public void FireballHitsOneEnemyAndGoesOutOnGround()
    {
        Begin("Fireball");
        Enemy near = Foe(3), far = Foe(5);
        Run("mouse 5 -7.5", "click 3", "wait 40");
        // 30 − 24 = 6, one fireball hit, so the fireball stops at the nearer enemy; the shot aimed
        // below the ground does no damage.
        Assert.Equal(24f, near.curHp + far.curHp);
        Run("mouse 0.5 -12", "click 3", "wait 5");
        Assert.Equal(24f, near.curHp + far.curHp);
        Gone("Fireball");
    }
}
