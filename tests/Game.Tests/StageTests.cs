/*
 * Drives the Stage1 scene through the test host and checks map generation, portals, rooms, chests,
 * enemies, theme sound, pause and the boss. Each test opens the scene, then issues text commands
 * through Run: "wait N" frames, "key" presses, "call object method". It then asserts on scene
 * objects, the logged "sound:" lines in output, and Host state. UnityEngine.Random is seeded
 * before Stage() wherever the map layout matters, because the layout is fixed from that seed when
 * the scene builds. The helpers return a room's neighbours, its portal's neighbours, the portal's
 * arrows and the arrow names all in one Left, Right, Top, Bottom order, so one index picks the
 * same side in every array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// The stage (J28-J41): map, portals, rooms, chest, enemies, sound, pause and the boss, on Stage1's
// seeded map (seed 1; seed 3 where the boss room must join a neighbour of the spawn room).
public class StageTests : GameTest
{
    /// <summary>
    /// Same order as Links and Arrows. J28 relies on i ^ 1 pairing index 0 with 1 (Left/Right) and
    /// 2 with 3 (Top/Bottom) to find the opposite side.
    /// </summary>
    static readonly string[] sides = { "Left", "Right", "Top", "Bottom" };

    static Room Spawn => Get<Room>("SpawnRoom");

    /// <summary>
    /// First throws if the generated map has no boss room, so every test using Boss also checks
    /// that one was built.
    /// </summary>
    static Room Boss => All<Room>().First(r => r.myType == Room.type.boss);

    static int Hp => Player.instance.curHp;

    /// <summary>
    /// Null entries are kept, not filtered, so index i still means the same side as in sides and in
    /// the portal's links.
    /// </summary>
    static Room[] Links(Room r) => new[] { r.left, r.right, r.top, r.bottom };

    static Portal[] Links(Portal p) => new[] { p.leftPortal, p.rightPortal, p.topPortal, p.bottomPortal };

    static bool[] Linked(Room r) => Links(r).Select(n => n != null).ToArray();

    static bool[] Arrows(Portal p) =>
        new[] { p.leftArrow, p.rightArrow, p.topArrow, p.bottomArrow }.Select(a => a.activeSelf).ToArray();

    // Opens Stage1 and runs until the boss room has joined the map.
    void Stage()
    {
        Open("Stage1");
        Run("wait 20");
    }

    /// <summary>
    /// Finds which side of from's portal holds to's portal and names that arrow's handler. For
    /// example, if to.portal is from.portal.topPortal, the index is 2 and the command ends
    /// "OnClickTopArrow". If the rooms are not joined, IndexOf gives -1 and sides[-1] throws.
    /// </summary>
    static string Arrow(Room from, Room to) =>
        "call " + from.name + "/Canvas/Portal OnClick" + sides[Array.IndexOf(Links(from.portal), to.portal)] + "Arrow";

    // Through a totem as a player goes: click it, click the arrow toward the room.
    void Go(Room from, Room to)
    {
        // The totem click must come first because it shows the arrows, as J30 checks. "wait 2"
        // lets the move and the room's entry logic run before the caller asserts.
        Run("call " + from.name + "/Canvas/Portal OnClickTotem", Arrow(from, to), "wait 2");
    }

    static void KillAll()
    {
        // ToArray snapshots the enemies first, so the kills do not change the sequence being
        // walked. Damage equal to maxHp is enough from any current hp.
        foreach (Enemy e in All<Enemy>().ToArray())
        {
            e.GetDamage(e.maxHp);
        }
    }

    static GameObject Place(string prefab, float x, float y)
    {
        // Clones the scene object named by prefab and puts it at world (x, y) with z at 0.
        GameObject g = Object.Instantiate(Obj(prefab));
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    // From the spawn room into the room joined to the boss room, clears it, then through its totem.
    Stage1Boss EnterBossRoom()
    {
        Random.InitState(3); // the boss room joins room 11, a neighbour of the spawn room, from below
        Stage();
        // The boss room has exactly one link (J28), so First returns that neighbour.
        Room gate = Links(Boss).First(n => n != null);
        Go(Spawn, gate);
        // Clearing gate brings its portal back (J31). Without this, the second Go would find no
        // portal to click.
        KillAll();
        Run("wait 2");
        Go(gate, Boss);
        // Single throws unless exactly one boss exists once the boss room is entered.
        return All<Stage1Boss>().Single();
    }

    [Fact]
    public void J28_Map()
    {
        Random.InitState(12);
        Stage();
        Room[] rooms = All<Room>().ToArray();
        // The 15 enemy rooms plus the spawn and boss rooms make the 17 distinct positions checked
        // next.
        Assert.Equal(15, rooms.Count(r => r.myType == Room.type.enemy));
        Assert.Equal(17, rooms.Select(r => r.transform.position).Distinct().Count());
        Vector3[] dirs = { Vector3.left, Vector3.right, Vector3.up, Vector3.down };
        int links = 0;
        foreach (Room r in rooms)
        {
            Vector3 p = r.transform.position;
            // Every room sits on a 200-unit grid.
            Assert.True(p.x % 200 == 0 && p.y % 200 == 0, r.name);
            for (int i = 0; i < 4; i++)
            {
                Room n = Links(r)[i];
                // A room's link and its portal's link on the same side must agree, including both
                // being null.
                Assert.Same(n != null ? n.portal : null, Links(r.portal)[i]);
                if (n != null)
                {
                    // A neighbour lies exactly 200 units away on that side.
                    Assert.Equal(p + dirs[i] * 200, n.transform.position);
                    // The link must point back from the opposite side, so the graph is undirected.
                    Assert.Same(r, Links(n)[i ^ 1]);
                    // Each link is counted once from each end, which is why it is halved below.
                    links++;
                }
            }
            float d = p.magnitude;
            // The allowed enemy count grows with distance from the origin. Non-enemy rooms must
            // have 0. Otherwise, within 300 the range is 3..6, within 600 it is 5..8, and beyond
            // that 7..11. A room at (200, 200) has magnitude about 283, giving 3..6. One at (400,
            // 200) has about 447, giving 5..8.
            int low = r.myType != Room.type.enemy ? 0 : d <= 300 ? 3 : d <= 600 ? 5 : 7;
            Assert.InRange(r.enemySpawner.cnt, low, low == 0 ? 0 : low == 7 ? 11 : low + 3);
        }
        // Breadth-first walk from the spawn room. seen.Add inside Where both tests and marks a
        // room, so each room is queued at most once.
        HashSet<Room> seen = new HashSet<Room> { Spawn };
        Queue<Room> todo = new Queue<Room>(seen);
        while (todo.Count > 0)
        {
            foreach (Room n in Links(todo.Dequeue()).Where(n => n != null && seen.Add(n)))
            {
                todo.Enqueue(n);
            }
        }
        // Every room must be reachable from the spawn room.
        Assert.Equal(17, seen.Count);
        Assert.Single(Links(Boss), n => n != null);
        Assert.True(links / 2 > 16); // a tree of 17 rooms has 16 links; the rest are extra links
    }

    [Fact]
    public void Map_DeadEndsLeaveFewerRooms_AndTheStageStillBuilds()
    {
        Random.InitState(1308); // generation stops after five rooms
        Stage();
        Assert.Equal(5, All<Room>().Count(r => r.myType == Room.type.enemy));
        // Even on the short map the boss room hangs off exactly one enemy room.
        Assert.Single(Links(Boss), n => n != null && n.myType == Room.type.enemy);
        Run("key Tab", "wait 1");
        // The minimap shows one enemy icon per enemy room actually built.
        Assert.Equal(5, Get<MapCreator>("MapCreator").enemy_Icons.Count(i => i.activeSelf));
        // The spawn room gets no enemy icon.
        Assert.Null(Spawn.icon_Enemy);
    }

    [Fact]
    public void J29_Minimap()
    {
        Stage();
        MapCreator map = Get<MapCreator>("MapCreator");
        Room done = Spawn.right;
        done.cleared = true; // as after its last kill
        Run("key Tab", "wait 1");
        Assert.True(map.MiniMap.activeSelf);
        // Skills are blocked while the minimap is open.
        Assert.False(SkillParent.canActiveSkill);
        Assert.Contains("sound: click", output);
        Assert.True(done.icon_Clear.activeSelf && !done.icon_Enemy.activeSelf);
        // The cleared room's enemy icon is hidden in favour of its clear icon, leaving 14.
        Assert.Equal(14, map.enemy_Icons.Count(i => i.activeSelf));
        // The icon's local position equals the room's world position with z dropped by the Vector2
        // cast.
        Assert.Equal((Vector3)(Vector2)done.transform.position, done.icon_Clear.transform.localPosition);
        Assert.Equal(Boss.transform.position, map.icon_Boss.transform.localPosition);
        Assert.True(map.icon_Player.activeSelf && !map.icon_Spawn.activeSelf);
        // The player icon sits over the spawn icon, which stays hidden while the player is in the
        // spawn room.
        Assert.Equal(map.icon_Spawn.transform.position, map.icon_Player.transform.position);
        Run("key Escape", "wait 1");
        Assert.False(map.MiniMap.activeSelf);
        // Tab toggles, so a second press closes the map it just opened.
        Run("key Tab", "wait 1", "key Tab", "wait 1");
        Assert.False(map.MiniMap.activeSelf);
    }

    [Fact]
    public void J30_Portals()
    {
        Random.InitState(3);
        Stage();
        Room boss = Boss;
        Room gate = Links(boss).First(n => n != null);
        Run("call SpawnRoom/Canvas/Portal OnClickTotem");
        // Clicking the totem shows an arrow exactly on each linked side.
        Assert.Equal(Linked(Spawn), Arrows(Spawn.portal));
        Run(Arrow(Spawn, gate));
        // The player lands on the target portal's x and y, with z forced to 0.
        Assert.Equal((Vector3)(Vector2)gate.portal.transform.position, Player.instance.transform.position);
        // The camera moves to the room's centre, kept 10 units back on z.
        Assert.Equal(gate.transform.position + new Vector3(0, 0, -10), Camera.main.transform.position);
        // Arrows on the portal just used are hidden again after travel.
        Assert.DoesNotContain(true, Arrows(Spawn.portal));
        Run("call " + gate.name + "/Canvas/Portal OnClickTotem");
        Assert.Equal(Linked(gate), Arrows(gate.portal));
        Run(Arrow(gate, boss));
        Assert.Equal((Vector3)(Vector2)boss.portal.transform.position, Player.instance.transform.position);
        Assert.Equal(boss.transform.position + new Vector3(0, 0, -10), Camera.main.transform.position);
        Assert.DoesNotContain(true, Arrows(gate.portal));
    }

    [Fact]
    public void J31_Rooms()
    {
        Stage();
        Room room = Spawn.right;
        Go(Spawn, room);
        Enemy[] enemies = All<Enemy>().ToArray();
        Assert.Equal(room.enemySpawner.cnt, enemies.Length);
        // Every spawned enemy reports the room's own spawner as its manager, which is how kills
        // are counted for this room.
        Assert.All(enemies, e => Assert.Same(room.enemySpawner, e.manager));
        Assert.True(room.enter);
        // The portal is hidden while the room is being fought.
        Assert.False(room.portal.gameObject.activeSelf);
        KillAll();
        Run("wait 1");
        Assert.True(room.cleared);
        Assert.True(room.portal.gameObject.activeSelf);
        // The Chest component sits on a child of the chest box (see J32), so parent.parent reaches
        // the spawner it was dropped under.
        Assert.Same(room.enemySpawner.transform, All<Chest>().Single().transform.parent.parent);
    }

    [Fact]
    public void Room_ClearsOnItsLastKillOnly_AndNeverSpawnsTwice()
    {
        Stage();
        Room room = Spawn.left;
        Go(Spawn, room);
        Enemy[] enemies = All<Enemy>().ToArray();
        // Spawned enemies start inside the room's own collider.
        Assert.All(enemies, e => Assert.True(room.GetComponent<BoxCollider2D>().IsTouching(e.GetComponent<BoxCollider2D>())));
        foreach (Enemy e in enemies.Skip(1))
        {
            e.GetDamage(e.maxHp);
        }
        // A second hit on an enemy that is already dead must not be counted again, so killCnt
        // stays at Length - 1.
        enemies[1].GetDamage(1);
        Run("wait 1");
        Assert.Equal(enemies.Length - 1, room.enemySpawner.killCnt);
        Assert.False(room.cleared || room.portal.gameObject.activeSelf);
        Assert.Empty(All<Chest>());
        enemies[0].GetDamage(enemies[0].maxHp);
        Run("wait 1");
        Assert.True(room.cleared);
        Go(room, Spawn);
        // The spawn room never runs its spawner.
        Assert.False(Spawn.isSpawned);
        Go(Spawn, room);
        // Re-entering a cleared room spawns nothing and leaves its one chest.
        Assert.Empty(All<Enemy>());
        Assert.Single(All<Chest>());
    }

    [Fact]
    public void J32_Chest()
    {
        Stage();
        // The extra frames let the player settle before the chest is placed 1.4 units to their
        // right.
        Run("wait 20");
        Vector3 at = Player.instance.transform.position;
        GameObject box = Place("ChestBox", at.x + 1.4f, at.y);
        Chest chest = box.transform.GetChild(0).GetComponent<Chest>();
        // "wait 10" gives the contact time to register before E opens the chest.
        Run("wait 10", "key E");
        GetSkill item = All<GetSkill>().Single();
        // Opening launches the skill pickup straight up at 5.
        Assert.Equal(5f, item.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(chest.getExist());
        Run("wait 2");
        // The chest image is fading, part-way between opaque and gone.
        Assert.InRange(chest.img.color.a, 0.5f, 0.9f);
        // The second E takes the item. The chest sound plays once in total, and box == null uses
        // Unity's equality for destroyed objects.
        Run("key E", "wait 15");
        Assert.Single(output, l => l == "sound: Chest");
        Assert.True(box == null);
    }

    [Fact]
    public void J33_EnemyDeath()
    {
        Stage();
        Go(Spawn, Spawn.left);
        Enemy[] e = All<Enemy>().ToArray();
        e[0].GetDamage(5);
        // 5 damage leaves 10 of 15 hp, so the bar reads about 0.667.
        Assert.Equal(10 / 15f, e[0].img.fillAmount, 3);
        // Rolls 62 (even: exp potion), 91 (odd: HP potion) and 60 (no potion).
        int[] seeds = { 0, 10, 8 };
        for (int i = 0; i < 3; i++)
        {
            Random.InitState(seeds[i]);
            // 20 is more than each enemy's hp, so each dies right after its seed is set, which
            // fixes its drop roll.
            e[i].GetDamage(20);
        }
        Assert.Equal(0, e[0].img.fillAmount);
        Assert.All(e.Take(3), x => Assert.False(x.gameObject.activeSelf));
        Assert.Equal(3, Spawn.left.enemySpawner.killCnt);
        // Each potion's parent is placed where its enemy died.
        Assert.Equal(e[0].transform.position, All<ExpPotion>().Single().transform.parent.position);
        Assert.Equal(e[1].transform.position, All<HpPotion>().Single().transform.parent.position);
    }

    [Fact]
    public void J34_AIEnemy()
    {
        Stage();
        Random.InitState(0); // it sets off to the left
        AI ai = Place("AI", -17, -7.5f).GetComponent<AI>();
        Run("wait 60");
        Assert.True(ai.left);
        // By now it has moved left past -18.9 and risen above its start height.
        Assert.True(ai.transform.position.x < -18.9f && ai.transform.position.y > -7f);
        Run("wait 30");
        Assert.True(ai.right && !ai.tracing);
        // Holding A for 80 frames walks the player toward it, so it switches to tracing.
        Run("key A 80", "wait 35");
        Assert.True(ai.tracing);
        Assert.Equal(ai.speedTracing, ai.rb2d.velocity.x);
        // Its fireball flies toward +x.
        Assert.True(All<Fireball_enemy>().Single().GetComponent<Rigidbody2D>().velocity.x > 0);
        ai.GetDamage(ai.maxHp);
        Run("wait 30");
        Assert.Equal(94, Hp);
    }

    [Fact]
    public void J35_BubbleEnemy()
    {
        Stage();
        Run("wait 20");
        BubbleEnemy bubble = Place("BubbleEnemy", -8, -7.5f).GetComponent<BubbleEnemy>();
        Run("wait 20");
        // It moves in the +x direction.
        Assert.Equal(1, bubble.dirX);
        Assert.True(bubble.transform.position.x > -7 && bubble.transform.position.y > -6.5f);
        Run("wait 115");
        // Contact leaves the player at 92 and plays the damage sound.
        Assert.Equal(92, Hp);
        Assert.Contains("sound: Damaged", output);
    }

    [Fact]
    public void J36_PoisonEnemy()
    {
        Stage();
        Run("wait 20");
        PoisonEnemy poison = Place("PoisonEnemy", -6, -7.5f).GetComponent<PoisonEnemy>();
        Run("wait 50");
        // It has walked 2 units to the right, checked to one decimal place.
        Assert.Equal(-4, poison.transform.position.x, 1);
        Run("wait 80");
        Assert.Equal(95, Hp);
        poison.isTracing = true; // tracing, it picks a side at random each frame and faces it
        HashSet<int> sides = new HashSet<int>();
        for (int i = 0; i < 10; i++)
        {
            Run("wait 1");
            sides.Add(poison.dirX);
            // The sprite faces dirX through the sign of its x scale.
            Assert.Equal(poison.dirX, Math.Sign(poison.transform.localScale.x));
        }
        // Ten random picks must have produced both sides.
        Assert.Equal(2, sides.Count);
    }

    [Fact]
    public void J37_RushEnemy()
    {
        Stage();
        Run("wait 20");
        RushEnemy rush = Place("RushEnemy", -12, -7.5f).GetComponent<RushEnemy>();
        Run("wait 100");
        // It stays put while the player is away.
        Assert.Equal(-12, rush.transform.position.x);
        // Walking left brings the player close enough for it to start charging.
        Run("key A 60", "wait 5");
        Assert.True(rush.isTracing && rush.moving);
        // It charges at 10 toward +x.
        Assert.Equal(10, rush.rb2d.velocity.x);
        Run("wait 20");
        Assert.Equal(90, Hp);
        Run("wait 30");
        float x = rush.transform.position.x;
        Run("wait 40");
        Assert.True(rush.isWaiting);
        // After the charge it waits in place, so its x no longer changes.
        Assert.Equal(x, rush.transform.position.x);
    }

    [Fact]
    public void J38_Sound()
    {
        Stage();
        ThemeSoundManager theme = ThemeSoundManager.instance;
        // The spawn-room theme plays from the start.
        Assert.True(theme.spawn.isPlaying);
        Go(Spawn, Spawn.right);
        Assert.True(theme.enemy.isPlaying);
        Assert.False(theme.spawn.isPlaying || theme.boss.isPlaying);
        Assert.Contains("sound: click", output);
        KillAll();
        Run("wait 1");
        Go(Spawn.right, Spawn);
        Assert.True(theme.spawn.isPlaying);
        Assert.False(theme.enemy.isPlaying);
        // PauseAll followed by PlaySpawnRoomSound must start that theme again.
        theme.PauseAll();
        theme.PlaySpawnRoomSound();
        Assert.True(theme.spawn.isPlaying);
        // The sliders are set while the pause panel is open.
        Run("key Escape", "wait 1", "set ThemeSlider 0.3", "set EffectSlider 0.25");
        Assert.All(new[] { theme.spawn, theme.enemy, theme.boss }, s => Assert.Equal(0.3f, s.volume));
        // Slider values show as whole percentages, so 0.3 becomes "BGM:30" and 0.25 becomes
        // "EFFECT:25".
        Assert.Equal("BGM:30", Get<Text>("ThemeText").text);
        // The effect slider drives the SoundManager AudioSource, while the theme slider sets all
        // three themes.
        Assert.Equal(0.25f, Get<AudioSource>("SoundManager").volume);
        Assert.Equal("EFFECT:25", Get<Text>("EffectText").text);
    }

    [Fact]
    public void J39_Pause()
    {
        Stage();
        PausePanel pause = Get<PausePanel>("PausePanel");
        Assert.False(Cursor.visible);
        Run("key Escape", "wait 1");
        // Pausing shows the panel and the system cursor and blocks skills.
        Assert.True(pause.pauseObj.activeSelf && Cursor.visible);
        Assert.False(SkillParent.canActiveSkill);
        Run("key Escape", "wait 1");
        Assert.False(pause.pauseObj.activeSelf || Cursor.visible);
        // The resume button closes the panel just as a second Escape does, and also re-enables
        // skills.
        Run("key Escape", "wait 1", "call PausePanel onClickResume", "wait 1");
        Assert.False(pause.pauseObj.activeSelf || Cursor.visible);
        Assert.True(SkillParent.canActiveSkill);
        Run("call PausePanel onClickExitButton");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Pause_EscapeFirstClosesTheStatWindow()
    {
        Stage();
        GameObject stats = Player.instance.statCanvas;
        PausePanel pause = Get<PausePanel>("PausePanel");
        Run("call Flag OnClick", "wait 1");
        Assert.True(stats.activeSelf);
        Run("key Escape", "wait 1");
        // With the stat window open, Escape only closes it and does not open the pause panel.
        Assert.False(stats.activeSelf || pause.isActive);
    }

    [Fact]
    public void J40_Boss()
    {
        Stage1Boss boss = EnterBossRoom();
        // The intro freezes time with the boss tag shown and the camera zoomed in to 12.
        Assert.Equal(0, Time.timeScale);
        Assert.True(boss.room.bossTag.activeSelf);
        Assert.Equal(12, Camera.main.orthographicSize);
        Assert.True(ThemeSoundManager.instance.boss.isPlaying);
        // The seed is set on the last intro frame, so the next pattern rolls come from seed 14.
        Run("wait 248");
        Random.InitState(14); // its next patterns: walk and lay bombs, meteors, throws
        Run("wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(boss.room.bossTag.activeSelf);
        // After the intro, time runs again and the camera widens to 16.
        Assert.Equal(16, Camera.main.orthographicSize);
        Assert.True(boss.room.bossHpBar.activeSelf);
        Assert.Equal("500 / 500", boss.hpText.text);
        Run("wait 100");
        Assert.Equal(Stage1Boss.stat.moveAndBomb, boss.status);
        Assert.True(boss.transform.localPosition.x < -5);
        Assert.Equal(4, All<CannonBall>().Count()); // three laid on the walk, one dropped over the player
        Run("wait 20");
        // The explosions take the player to 90.
        Assert.Equal(90, Hp);
        Assert.Contains("sound: explosion", output);
        Run("wait 140");
        Assert.Equal(Stage1Boss.stat.meteor, boss.status);
        // For the meteor pattern the boss goes back to its room's centre and every cannonball
        // falls at the player's x.
        Assert.Equal(boss.myRoom.transform.position, boss.transform.position);
        Assert.All(All<CannonBall>(), b => Assert.Equal(Player.instance.transform.position.x, b.transform.position.x));
        Run("wait 130");
        Assert.Equal(Stage1Boss.stat.jumpAndBomb, boss.status);
        Assert.Equal(-23, boss.transform.localPosition.x);
    }

    [Fact]
    public void J41_BossDefeat()
    {
        Stage1Boss boss = EnterBossRoom();
        // 255 frames is past the 249-frame intro, so the boss can take damage.
        Run("wait 255");
        boss.getDamage(499);
        Assert.Equal("1 / 500", boss.hpText.text);
        // At 1 hp the portal to the next scene stays hidden.
        Assert.False(boss.room.nextScenePortal.activeSelf);
        boss.getDamage(5);
        // 5 damage against 1 hp leaves the text at 0, not -4.
        Assert.Equal("0 / 500", boss.hpText.text);
        Assert.Equal(0, boss.hpBar.fillAmount);
        Assert.False(boss.gameObject.activeSelf || boss.room.bossHpBar.activeSelf);
        Assert.True(boss.room.nextScenePortal.activeSelf);
        // Walking right for 220 frames reaches the revealed portal, and E there loads StartScene.
        Run("key D 220", "wait 1", "key E", "wait 1");
        Assert.Equal("StartScene", Host.SceneName);
    }
}
