/*
 * Covers the title scene (start, help, title slime, tutorial), the game-over buttons, and the
 * player's mechanics in Stage1. These are the cursor, walking and double jump, dash charges, hp
 * with its invincibility and burn states, mana, stats, skill pickups and casting. Tests drive the
 * host with Run commands and check UI texts, scene objects, Host scene and quit state, and
 * "sound:" lines in output. Land must run before the Stage1 tests so the player is on the floor.
 * Place and Equip put scene prefabs relative to the player's position at that moment, so they
 * depend on how the player has moved before.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class TitleAndPlayerTests : GameTest
{
    // Opens Stage1 and lets the player land on the spawn room's floor.
    void Land()
    {
        Open("Stage1");
        Run("wait 30");
    }

    // Puts a clone of a scene prefab next to the player.
    GameObject Place(string prefab, float dx, float dy)
    {
        GameObject g = Object.Instantiate(Obj(prefab));
        // The offset is taken from the player's current position, so the same call lands in a
        // different spot after the player has moved.
        g.transform.position = Player.instance.transform.position + new Vector3(dx, dy, 0);
        return g;
    }

    // Equips a skill as a player does: its pickup beside the player, then E.
    void Equip(string pickup)
    {
        // 1.5 units to the right is within pickup reach but not touching. J12 places a copy at 0.5
        // to test the touching case.
        Place(pickup, 1.5f, 0);
        // "wait 5" lets the contact register before E picks the skill up.
        Run("wait 5", "key E", "wait 1");
    }

    static float Mana => ManaManager.instance.curMana;

    [Fact]
    public void J01_Start()
    {
        Open("StartScene");
        Image bar = Get<Image>("LoadingBar");
        Assert.Equal(0f, bar.color.a);
        // Start is pressed twice in a row. After 5 frames the bar is visible at about 0.9 fill.
        Run("call StartButton OnClick", "call StartButton OnClick", "wait 5");
        Assert.Contains("sound: click", output);
        Assert.Equal(1f, bar.color.a);
        Assert.Equal(0.9f, bar.fillAmount, 3);
        // The scene is still StartScene 45 frames after the click and Stage1 by 55.
        Run("wait 40");
        Assert.Equal("StartScene", Host.SceneName);
        Run("wait 10");
        Assert.Equal("Stage1", Host.SceneName);
    }

    [Fact]
    public void J02_Help()
    {
        Open("StartScene");
        GameObject panel = Obj("HelpPanel");
        Text text = Get<Text>("HelpText");
        Assert.False(panel.activeSelf);
        // Opens help, then its stat section.
        Run("call Help OnClickHelp", "call Help OnClickStat");
        Assert.True(panel.activeSelf && text.gameObject.activeSelf);
        Assert.False(Obj("StatHelp").activeSelf);
        Assert.Contains("맷집", text.text);
        Run("call Help OnClickReturn");
        Assert.False(text.gameObject.activeSelf);
        Assert.True(Obj("SkillHelp").activeSelf);
        Run("call Help OnClickSkill");
        Assert.Contains("포식", text.text);
        Run("call Help OnClickShortCut");
        Assert.Contains("TAB", text.text);
        // The first Return closes the section text and the second closes the panel.
        Run("call Help OnClickReturn", "call Help OnClickReturn");
        Assert.False(panel.activeSelf);
        // Escape opens the help panel again.
        Run("key Escape");
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void J03_TitleSlime()
    {
        Open("StartScene");
        Transform slime = Obj("Slime").transform;
        Animator animator = slime.GetComponent<Animator>();
        bool idled = false, facedLeft = false;
        // Runs up to 1600 frames until the slime reaches x 6.9. The |= keeps each flag true once
        // it has been seen.
        for (int i = 0; i < 1600 && slime.position.x < 6.9f; i++)
        {
            Run("wait 1");
            idled |= animator.lastTrigger == "Idle";
            facedLeft |= slime.localScale.x < 0;
        }
        Assert.True(idled && facedLeft);
        // The loop stops at x 6.9 or more, and this checks the slime did not overshoot past 7.1.
        Assert.InRange(slime.position.x, 6.9f, 7.1f);
        Run("wait 25");
        // Afterwards it heads back left and is higher than -1.5.
        Assert.True(slime.position.x < 6.5f);
        Assert.True(slime.position.y > -1.5f);
    }

    [Fact]
    public void J04_Tutorial()
    {
        Open("StartScene");
        GameObject[] dialogs = Get<Tutorial>("Tutorial").dialog;
        Assert.All(dialogs, d => Assert.False(d.activeSelf));
        Run("call Tutorial OnClick");
        Assert.True(dialogs[1].activeSelf);
        Run("call Tutorial OnClick", "call Tutorial OnClick", "call Tutorial OnClick");
        // After four clicks only the last of the four dialogs is shown.
        Assert.Equal(new[] { false, false, false, true }, dialogs.Select(d => d.activeSelf));
    }

    [Fact]
    public void J05_ExitAndBack()
    {
        Open("GameOver");
        Run("call Main PlayClickSound", "call Main OnClickMain", "wait 1");
        Assert.Contains("sound: click", output);
        Assert.Equal("StartScene", Host.SceneName);
        // Going to the main scene does not request a quit; only the exit button does.
        Assert.False(Host.QuitRequested);
        Run("call Exit OnClickExit");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void J06_Cursor()
    {
        Land();
        Assert.False(Cursor.visible);
        Run("mouse 3 4", "wait 1");
        // The mouse drives the custom cursor object to that world point, while the system cursor
        // stays hidden in play.
        Assert.Equal(new Vector3(3, 4, 0), Obj("cursor").transform.position);
        Run("call Flag OnClick", "wait 1");
        // Opening the stat window shows the system cursor, and closing it hides the cursor again.
        Assert.True(Cursor.visible && Obj("StatWindow").activeSelf);
        Run("call Exit OnClick", "wait 1");
        Assert.False(Cursor.visible || Obj("StatWindow").activeSelf);
        Open("GameOver");
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void J07_WalkAndDoubleJump()
    {
        Land();
        Player player = Player.instance;
        Run("key D 25");
        // Holding D for 25 frames moves the player to x 2.4.
        Assert.Equal(2.4f, player.transform.position.x, 2);
        Assert.False(player.sprite.flipX);
        Run("key A 5");
        Assert.True(player.sprite.flipX);
        float ground = player.transform.position.y;
        // Space jumps, then W jumps again in the air. This uses both jumps (counter 0) and resets
        // the upward speed to jumpPower.
        Run("key Space", "wait 5", "key W");
        Assert.Equal(0, player.jump);
        Assert.Equal(player.jumpPower, player.rb2d.velocity.y, 3);
        // A third jump with the counter at 0 gives no boost.
        Run("wait 5", "key Space");
        Assert.True(player.rb2d.velocity.y < player.jumpPower - 1);
        Assert.True(player.transform.position.y > ground + 2);
        Run("wait 150");
        Assert.Equal(ground, player.transform.position.y, 2);
        // Landing restores the counter to 2.
        Assert.Equal(2, player.jump);
    }

    [Fact]
    public void J08_Dash()
    {
        Land();
        Dash dash = Player.instance.dash;
        Image bar = Get<Image>("DashBar");
        // The bar's two marker children sit at local x -57 and 55.
        Assert.Equal(new[] { -57f, 55f }, Enumerable.Range(0, 2).Select(i => bar.transform.GetChild(i).localPosition.x));
        Run("key D+Mouse1");
        Assert.True(Player.instance.dashing);
        Assert.Equal(2f, dash.dashCount, 1);
        // A dash spends one of three charges, leaving 2 and a bar fill of 2/3.
        Assert.Equal(2f / 3, bar.fillAmount, 1);
        Run("wait 14");
        Assert.True(Player.instance.transform.position.x > 5);
        Run("wait 2");
        Assert.False(Player.instance.dashing);
        // When the dash ends the player's horizontal speed is set to 0.
        Assert.Equal(0f, Player.instance.rb2d.velocity.x);
        Run("wait 34");
        // After 50 frames the charges are full again.
        Assert.True(dash.dashCount >= 3);
        Assert.Equal(1f, bar.fillAmount);
    }

    [Fact]
    public void J09_HurtAndHeal()
    {
        Land();
        Player player = Player.instance;
        Run("call HpManager GetDamage 10", "wait 5");
        Assert.Equal("90 / 100", Get<Text>("HpText").text);
        Assert.Equal(0.9f, Get<Image>("HpBar").fillAmount, 3);
        Assert.Contains("sound: Damaged", output);
        // A hit starts invincibility, shown as a see-through sprite until it ends about 30 frames
        // later.
        Assert.Equal(HpManager.status.invincible, HpManager.instance.stat);
        Assert.True(player.sprite.color.a < 1);
        Run("wait 30");
        Assert.Equal(1f, player.sprite.color.a, 3);
        GameObject enemy = Place("PoisonEnemy", 0.8f, 0);
        Run("wait 2");
        // Poison contact costs 5 (90 to 85) and knocks the player back toward -x.
        Assert.Equal(85, player.curHp);
        Assert.True(player.rb2d.velocity.x < -5);
        Object.Destroy(enemy);
        // Waiting 50 frames lets the invincibility pass before the potion.
        Run("wait 50");
        Place("HpPotion", 0, 0);
        int hp = player.curHp;
        Run("wait 5");
        // The potion heals 10.
        Assert.Equal(hp + 10, player.curHp);
        Assert.Contains("sound: potionEffect", output);
        Place("Lava", 0, 0);
        Run("wait 48");
        // 48 frames on lava sets the fire state but has not cost hp yet.
        Assert.Equal(HpManager.status.fire, HpManager.instance.stat);
        Assert.Equal(hp + 10, player.curHp);
        Run("wait 4");
        // The first burn tick comes by frame 52 and costs 5, and another 5 follows within 50
        // frames.
        Assert.Equal(hp + 5, player.curHp);
        Run("wait 50");
        Assert.Equal(hp, player.curHp);
        Run("rclick", "wait 100");
        // After rclick and 100 frames the burn has ended with no further loss.
        Assert.Equal(HpManager.status.idle, HpManager.instance.stat);
        Assert.Equal(hp, player.curHp);
        Run("call HpManager GetDamage 500");
        // 500 damage shows 0 rather than a negative number, and GameOver loads on the next frame.
        Assert.Equal("0 / " + player.maxHp, Get<Text>("HpText").text);
        Run("wait 1");
        Assert.Equal("GameOver", Host.SceneName);
    }

    [Fact]
    public void LavaInTheHitWindowBurnsOn_AndHoldsTheBlinkTillItsTick()
    {
        Land();
        Player player = Player.instance;
        Run("call HpManager GetDamage 10", "wait 3");
        float a = player.sprite.color.a;
        Place("Lava", 0, 0);
        Run("wait 30");
        Assert.Equal(HpManager.status.fire, HpManager.instance.stat);
        // A burn starting during the hit window holds the sprite at the alpha it had, instead of
        // going on blinking.
        Assert.Equal(a, player.sprite.color.a, 3);
        Run("wait 40");
        // 100 - 10 from the hit - 5 from one burn tick gives 85; the sprite is then opaque again.
        Assert.Equal(85, player.curHp);
        Assert.Equal(1f, player.sprite.color.a, 3);
    }

    [Fact]
    public void J10_Mana()
    {
        Land();
        Run("call ManaManager UseMana 40");
        Assert.Equal("60 / 100", Get<Text>("ManaText").text);
        Assert.Equal(0.6f, Get<Image>("ManaBar").fillAmount, 3);
        Run("wait 50");
        // 60 regenerates to 63.5 in 50 frames, and the text drops the fraction, showing 63.
        Assert.Equal(63.5f, Mana, 2);
        Assert.Equal("63 / 100", Get<Text>("ManaText").text);
    }

    [Fact]
    public void J11_Stats()
    {
        Land();
        Place("ExpPotion", 0, 0);
        Run("wait 5");
        // One exp potion gives one stat point and is used up.
        Assert.Equal("Stat Point:1", Get<Text>("StatText").text);
        Assert.Contains("sound: potionEffect", output);
        Assert.DoesNotContain(Host.AllObjects(), g => g.name == "ExpPotion(Clone)");
        Run("call Flag OnClick");
        Assert.True(Obj("StatWindow").activeSelf);
        Assert.Equal("남은 스텟포인트: 1", Get<Text>("StatPointText").text);
        Run("call StatusManager addStatPoint 2", "call StatusManager IncreaseAgility 1");
        // 1 potion point + 2 added = 3 points. Agility +1 raises movePower to 5.2 and jumpPower to
        // 15.5.
        Assert.Equal(5.2f, Player.instance.movePower, 3);
        Assert.Equal(15.5f, Player.instance.jumpPower, 3);
        Assert.Equal("2", Get<Text>("AgilityText").text);
        Run("call StatusManager IncreaseSpell 1", "call StatusManager IncreaseHealth 1");
        // Spell +1 makes SetDamage(10) return 14, and Health +1 raises max hp to 110. All three
        // points are now spent.
        Assert.Equal(14f, StatusManager.instance.SetDamage(10), 3);
        Assert.Equal("110 / 110", Get<Text>("HpText").text);
        Assert.Equal("남은 스텟포인트: 0", Get<Text>("StatPointText").text);
        Run("call ManaManager UseMana 50", "wait 50");
        // With these stats 50 mana regenerates to 54 over 50 frames.
        Assert.Equal(54f, Mana, 2);
        Run("call Exit OnClick");
        Assert.False(Obj("StatWindow").activeSelf);
    }

    [Fact]
    public void J12_PickUp()
    {
        Land();
        Equip("ThunderSkill");
        // Equipping adds the skill as a component on the player and links its icon to the skill
        // bar and key button.
        Assert.NotNull(Player.instance.GetComponent<Attack_Thunder>());
        Assert.Contains("sound: getItem", output);
        Assert.Equal("ThunderIcon(Clone)", Obj("SkillBar1").transform.GetChild(0).name);
        Assert.Same(Player.instance.GetComponent<Attack_Thunder>(), Get<Skill_CoolDown>("SkillBar1").skill);
        Assert.Equal("ThunderIcon(Clone)", Get<SkillManageButton>("Key1Button").img.name);
        Assert.DoesNotContain(Host.AllObjects(), g => g.name == "ThunderSkill(Clone)");
        GameObject again = Place("ThunderSkill", 0.5f, 0); // touching the player, so its own contact hears E too
        Run("wait 5", "key E", "wait 1");
        // The duplicate pickup is refused: it stays in the scene, no second component is added,
        // and an alert is shown.
        Assert.True(again.activeSelf);
        Assert.Single(Player.instance.GetComponents<Attack_Thunder>());
        Assert.True(Obj("AlertBox").activeSelf);
    }

    [Fact]
    public void J13_Tooltips()
    {
        Land();
        Vector3 p = Place("WarCrySkill", 6, 0).transform.position;
        // Hovering the mouse over a pickup shows the cursor dialog with its description and
        // damage.
        Run("mouse " + p.x + " " + p.y, "wait 5");
        Assert.True(Obj("CursorDialog").activeSelf);
        Assert.Equal("슬라임이 몬스터의 포효를 모방해 데미지를 줍니다.\n데미지:" + WarCry.damage + "\n스킬 위치:키패드2", Get<Text>("CursorDialogText").text);
        Assert.False(Obj("ExplainDialog").activeSelf);
        Place("NeedleSkill", 12, 0);
        // Walking right 40 frames brings the player close to the WarCry pickup. The explain dialog
        // then replaces the cursor dialog.
        Run("mouse 0 5", "key D 40");
        Assert.False(Obj("CursorDialog").activeSelf);
        Assert.True(Obj("ExplainDialog").activeSelf);
        Assert.Equal("슬라임이 몬스터의 포효를 모방해 데미지를 줍니다.\n데미지:18\n스킬 위치:키패드2", Get<Text>("ExplainText").text);
        // Walking farther reaches the needle pickup at 12, and the explain text switches to it.
        Run("key D 60");
        Assert.Equal("플레이어를 중심으로 가시들을 발사합니다.\n데미지:15\n스킬 위치:키패드1", Get<Text>("ExplainText").text);
    }

    [Fact]
    public void J14_Cast()
    {
        Land();
        Equip("ThunderSkill");
        Vector3 p = Player.instance.transform.position;
        Run("mouse " + p.x + " " + p.y, "key Alpha1 10");
        // Holding the key with the cursor on the player shows the cast area and fills the use
        // timer part way.
        Assert.True(Obj("SkillArea(Clone)").activeSelf);
        Assert.Equal(0.4f, Get<Attack_Thunder>("Player").useTimerBarInImg.fillAmount, 2);
        Run("key Alpha1 20");
        // Holding on, the cast goes off: mana falls from 100 to 90 and the cooldown bar restarts
        // near empty.
        Assert.Equal(90f, Mana, 0);
        Assert.Contains(Host.AllObjects(), g => g.name == "Thunder(Clone)");
        Assert.Contains("sound: Thunder", output);
        Assert.True(Get<Image>("SkillBar1").fillAmount < 0.1f);
        // After the cooldown the next cast waits again for the cursor inside the area.
        Run("wait 150", "mouse 210 5", "key Alpha1 60");
        // With the cursor at x 210, outside the area, no second cast happens.
        Assert.Single(output, l => l == "sound: Thunder");
        Run("mouse " + p.x + " " + p.y, "key Alpha1 3");
        Assert.Equal(2, output.Count(l => l == "sound: Thunder"));
        // Low mana alerts only on a try to cast.
        ManaManager.instance.curMana = 5;
        Run("wait 5");
        // Regeneration alone, without a cast attempt, raises no alert.
        Assert.False(Obj("AlertBox").activeSelf);
    }

    [Fact]
    public void StatRefusedWithoutPointsAndAlertsAt50()
    {
        Land();
        StatusManager status = StatusManager.instance;
        Run("call StatusManager IncreaseHealth 1");
        Assert.Contains("sound: click", output);
        // With no points, clicking plays the sound but leaves health at 1, max hp at 100, and no
        // alert.
        Assert.Equal(1, status.health);
        Assert.Equal(100, Player.instance.maxHp);
        Assert.False(Obj("AlertBox").activeSelf);
        status.agility = 50;
        Run("call StatusManager addStatPoint 1", "call StatusManager IncreaseAgility 1");
        Assert.Equal(50, status.agility);
        Assert.Equal(1, status.statPoint);
        Assert.Equal(5f, Player.instance.movePower);
        // At agility 50 the point is kept, movePower stays 5, and an alert is shown.
        Assert.True(Obj("AlertBox").activeSelf);
        Assert.Equal("하나의 스텟 포인트는 5까지 찍을 수 있습니다.", Get<Text>("AlertText").text);
        Run("wait 152");
        // The alert hides itself by 152 frames.
        Assert.False(Obj("AlertBox").activeSelf);
    }

    [Fact]
    public void DashNeedsAChargeRefilledOneASecond()
    {
        Land();
        Dash dash = Player.instance.dash;
        Run("rclick", "wait 1", "rclick", "wait 1", "rclick", "wait 20");
        // Three dashes spend all charges, and 20 frames later 0.5 has come back.
        Assert.Equal(0.5f, dash.dashCount, 2);
        Run("key D+Mouse1");
        Assert.False(Player.instance.dashing);
        // Below one charge, D+Mouse1 just walks at 5.
        Assert.Equal(5f, Player.instance.rb2d.velocity.x);
        Run("wait 25", "key D+Mouse1");
        Assert.True(Player.instance.dashing);
        // 25 frames later a charge is ready; the dash spends it, leaving 0.04.
        Assert.Equal(0.04f, dash.dashCount, 2);
    }

    [Fact]
    public void SecondHitWithinHalfASecondDoesNothing()
    {
        Land();
        Run("call HpManager GetDamage 10", "wait 24", "call HpManager GetDamage 10");
        Assert.Equal(90, Player.instance.curHp);
        Run("wait 2", "call HpManager GetDamage 10");
        // The invincibility window ends between frames 24 and 26 after a hit.
        Assert.Equal(80, Player.instance.curHp);
    }

    [Fact]
    public void HpPotionLeftAtFullHpAndHealCapped()
    {
        Land();
        GameObject potion = Place("HpPotion", 0, 0);
        Run("wait 10");
        // At full hp the potion is not taken and plays no sound.
        Assert.True(potion.activeSelf);
        Assert.DoesNotContain("sound: potionEffect", output);
        Run("call HpManager GetDamage 5", "wait 2");
        Assert.Equal(100, Player.instance.curHp);
        // After 5 damage the potion is taken, healing is capped at 100, and the potion is
        // destroyed.
        Assert.True(potion == null);
    }

    [Fact]
    public void SlotClashRefusedWithAlertLeavingPlayerAsBefore()
    {
        Land();
        Equip("SparkSkill");
        SkillParent spark = Get<Attack_Spark>("Player");
        int bars = Obj("cursor").transform.childCount;
        GameObject meteor = Place("MeteorSkill", 1.5f, 0);
        Run("wait 5", "key E", "wait 1");
        // The meteor pickup clashes with spark's slot. Nothing is added: no component, the skill
        // list and SkillBar2 are unchanged, the cursor keeps its child count, and the pickup
        // stays.
        Assert.Null(Player.instance.GetComponent<Attack_Meteor>());
        Assert.Equal(new[] { spark }, SkillManager.instance.skillList);
        Assert.Same(spark, Get<Skill_CoolDown>("SkillBar2").skill);
        Assert.Equal(bars, Obj("cursor").transform.childCount);
        Assert.True(meteor.activeSelf);
        Assert.True(Obj("AlertBox").activeSelf);
        Assert.Equal("같은 단축키에 등록된 스킬이 있거나 중복된 스킬입니다.", Get<Text>("AlertText").text);
    }

    [Fact]
    public void LowManaAlertsAndCastsNothing()
    {
        Land();
        Equip("BuffSkill");
        Player.instance.curHp = 45;
        ManaManager.instance.curMana = 20;
        Vector3 p = Player.instance.transform.position;
        Run("mouse " + p.x + " " + p.y, "key Alpha3 5");
        Assert.Equal("마나가 부족합니다!", Get<Text>("AlertText").text);
        Assert.True(Obj("AlertBox").activeSelf);
        // With too little mana the buff neither casts nor changes hp. Mana only regenerates, from
        // 20 to 20.35.
        Assert.Equal(45, Player.instance.curHp);
        Assert.Equal(20.35f, Mana, 2);
        Assert.DoesNotContain(Host.AllObjects(), g => g.name == "Buff(Clone)");
    }

    [Fact]
    public void CastWaitsForTheCursorInsideTheArea()
    {
        Land();
        Equip("ThunderSkill");
        Vector3 p = Player.instance.transform.position;
        // SetKey holds the key down across the following frames.
        Host.SetKey(KeyCode.Alpha1, true);
        Run("mouse 15 5", "wait 50");
        Assert.True(Get<Attack_Thunder>("Player").activeSkill);
        Assert.DoesNotContain(Host.AllObjects(), g => g.name == "Thunder(Clone)");
        // With the cursor at x 15, outside the area, the skill waits active and spends nothing.
        Assert.Equal(100f, Mana, 1);
        Run("mouse " + p.x + " " + p.y, "wait 3");
        Assert.Contains(Host.AllObjects(), g => g.name == "Thunder(Clone)");
        // Moving the cursor inside lets the held cast go off within 3 frames, spending 10 mana.
        Assert.Equal(90f, Mana, 0);
    }
}
