/*
 * Builds Stage1's world: item, enemy, chest and boss templates under the inactive Prefabs object,
 * one active spawn room, three enemy room templates, a boss room template and the minimap, and
 * hands each manager its templates. NewRoom gives every room the same triggers, floor, walls,
 * ceiling and portal, sized from half and top. NewEnemy and Spawner add the parts shared by every
 * enemy and every room spawner. It reads skillPickups and statWindow, so BuildSkills and the stat
 * window setup must already have run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildWorld(GameObject prefabs)
    {
        ObjectManager objects = Add<ObjectManager>(Obj("ObjectManager", null, 0, 0));
        objects.expPotion = Obj("ExpPotion", prefabs, 0, 0);
        Body(objects.expPotion, 1f);
        Box(objects.expPotion, 0.6f, 0.6f, false);
        // Each potion is a solid 0.6 box with a child trigger 0.8 wide that holds the potion
        // component, so the trigger reaches 0.1 past each side of the body.
        Box(Obj("Potion", objects.expPotion, 0, 0), 0.8f, 0.8f, true).gameObject.AddComponent<ExpPotion>();
        objects.hpPotion = Obj("HpPotion", prefabs, 0, 0);
        Body(objects.hpPotion, 1f);
        Box(objects.hpPotion, 0.6f, 0.6f, false);
        Box(Obj("Potion", objects.hpPotion, 0, 0), 0.8f, 0.8f, true).gameObject.AddComponent<HpPotion>();

        AI ai = NewEnemy<AI>("AI", prefabs);
        Box(Obj("AI_Col", ai.gameObject, 0, 0), 1.6f, 0.6f, true).gameObject.AddComponent<AI_Col>();
        // The basic AI also gets AI_Col, a 12 by 6 Check_Tracing trigger pointing back at it, and
        // AI_Fireball with its own projectile template.
        Box(Obj("Check_Tracing", ai.gameObject, 0, 0), 12f, 6f, true).gameObject.AddComponent<Check_Tracing>().ai = ai;
        GameObject fireball = Obj("EnemyFireball", prefabs, 0, 0);
        Body(fireball, 0f);
        Add<CircleCollider2D>(fireball).radius = 0.3f;
        fireball.GetComponent<CircleCollider2D>().isTrigger = true;
        Add<SpriteRenderer>(fireball);
        Add<Fireball_enemy>(fireball);
        Add<AI_Fireball>(ai.gameObject).fireball = fireball;
        BubbleEnemy bubble = NewEnemy<BubbleEnemy>("BubbleEnemy", prefabs);
        PoisonEnemy poison = NewEnemy<PoisonEnemy>("PoisonEnemy", prefabs);
        RushEnemy rush = NewEnemy<RushEnemy>("RushEnemy", prefabs);
        // RushEnemy's tracing trigger is as wide as the AI's but half as tall, 12 by 3.
        Box(Obj("Rush_Check_Tracing", rush.gameObject, 0, 0), 12f, 3f, true).gameObject.AddComponent<Rush_Check_Tracing>().enemy = rush;

        GameObject chest = Obj("ChestBox", prefabs, 0, 0);
        Body(chest, 1f);
        Box(chest, 1.5f, 1f, false);
        GameObject lid = Obj("Chest", chest, 0, 0);
        Box(lid, 2f, 1.5f, true);
        Chest c = Add<Chest>(lid);
        c.img = Add<SpriteRenderer>(lid);
        // Every pickup template becomes a chest item, which needs skillPickups already filled.
        c.item = skillPickups.ToArray();

        // The spawn room is the only room built active at the root. The enemy and boss rooms are
        // templates under Prefabs.
        Room spawn = NewRoom("SpawnRoom", null, Room.type.spawn, 20f, 10f);
        Spawner(spawn);
        GameObject flag = Img("Flag", spawn.gameObject).gameObject;
        // With half 20 and top 10, (-10, -6.5) is halfway to the left wall at -20 and 1.5 above
        // the floor top at -8.
        flag.transform.localPosition = new Vector3(-10, -6.5f, 0);
        Add<ActiveObject>(flag).obj = statWindow;

        GameObject[] rooms = new GameObject[3];
        for (int i = 0; i < rooms.Length; i++)
        {
            Room room = NewRoom("EnemyRoom" + i, prefabs, Room.type.enemy, 20f, 10f);
            Spawner(room);
            // Every enemy room shares the same chest and four enemy templates. The spawn points at
            // x ±5 and ±12 lie inside the walls at ±20 and 2 above the floor top at -8.
            room.enemySpawner.chest = chest;
            room.enemySpawner.enemy = new[] { ai.gameObject, bubble.gameObject, poison.gameObject, rush.gameObject };
            room.enemySpawner.spawnPoint = new[] { new Vector3(-12, -6, 0), new Vector3(-5, -6, 0), new Vector3(5, -6, 0), new Vector3(12, -6, 0) };
            rooms[i] = room.gameObject;
        }
        // Only room 1 gets the two 8-wide platforms tagged Plane, and only room 2 gets lava. The
        // lava trigger spans y -8 to -7, so it sits on the floor top.
        Box(Obj("Platform", rooms[1], -10, -3), 8f, 1f, false).gameObject.tag = "Plane";
        Box(Obj("Platform", rooms[1], 10, -3), 8f, 1f, false).gameObject.tag = "Plane";
        Box(Obj("Lava", rooms[2], 8, -7.5f), 6f, 1f, true).gameObject.AddComponent<Lava>();

        GameObject bomb = Obj("CannonBall", prefabs, 0, 0);
        Body(bomb, 1f);
        Add<CircleCollider2D>(bomb).isTrigger = true;
        Add<SpriteRenderer>(bomb);
        Add<CannonBall>(bomb);
        GameObject blast = Obj("BombExplosion", prefabs, 0, 0);
        Add<CircleCollider2D>(blast).radius = 1.5f;
        blast.GetComponent<CircleCollider2D>().isTrigger = true;
        Add<Animator>(blast);
        Sound(blast, "explosion");
        Add<Explosion>(blast);
        // The blast template is inactive on its own as well as being under Prefabs.
        blast.SetActive(false);
        GameObject bossObj = Obj("Stage1Boss", prefabs, 0, 0);
        Body(bossObj, 0f);
        Box(bossObj, 3f, 3f, false);
        Add<SpriteRenderer>(bossObj);
        Stage1Boss boss = Add<Stage1Boss>(bossObj);
        boss.bomb = bomb;
        boss.explosion = blast;

        // The boss room is 54 by 28 (half 27, top 14), but its floor is still centred at y -9, as
        // in every room.
        Room bossRoom = NewRoom("BossRoom", prefabs, Room.type.boss, 27f, 14f);
        // The boss canvas is the Canvas that NewRoom made as the portal's parent, so the boss UI
        // shares it.
        GameObject bossCanvas = bossRoom.portal.transform.parent.gameObject;
        GameObject managerObj = Obj("BossRoomManager", bossRoom.gameObject, 0, 0);
        // The manager's trigger covers the whole 54 by 28 room.
        Box(managerObj, 54f, 28f, true);
        bossRoomManager manager = Add<bossRoomManager>(managerObj);
        manager.myRoom = bossRoom;
        manager.bossPref = bossObj;
        manager.bossTag = Txt("BossNameTag", bossCanvas, "Stage 1 Boss").gameObject;
        manager.bossHpBar = Obj("BossHpBar", bossCanvas, 0, 0);
        manager.bossHpImg = Img("BossHp", manager.bossHpBar);
        manager.bossHpText = Txt("BossHpText", manager.bossHpBar, "");
        // The next-stage door stands 5 units inside the right wall at 27.
        manager.nextScenePortal = Obj("NextStageDoor", bossRoom.gameObject, 22, -6.5f);
        Box(manager.nextScenePortal, 2f, 3f, true);
        Add<NextStageDoor>(manager.nextScenePortal);
        Spawner(bossRoom);

        GameObject miniMap = Obj("MiniMap", null, 0, 0);
        MapCreator map = Add<MapCreator>(Obj("MapCreator", null, 0, 0));
        map.MiniMap = miniMap;
        map.scroll = Add<ScrollRect>(miniMap);
        Add<mapScrollRect>(miniMap).scroll = map.scroll;
        map.iconBox = Obj("Icons", miniMap, 0, 0);
        map.icon_Player = Img("PlayerIcon", map.iconBox).gameObject;
        map.icon_Boss = Img("BossIcon", map.iconBox).gameObject;
        map.icon_Spawn = Img("SpawnIcon", map.iconBox).gameObject;
        // The enemy, clear and root icons are templates under Prefabs. Only the player, boss and
        // spawn icons live in the minimap.
        map.icon_Enemy = Img("EnemyIcon", prefabs).gameObject;
        map.icon_Clear = Img("ClearIcon", prefabs).gameObject;
        map.icon_Root = Img("RootIcon", prefabs).gameObject;
        map.icon_Root_Vertical = Img("RootIconVertical", prefabs).gameObject;
        map.root_Icons = new List<GameObject>();
        map.spawnRoom = spawn;
        map.rooms = rooms;
        map.bossRoom = bossRoom.gameObject;
    }

    static T NewEnemy<T>(string name, GameObject prefabs) where T : Enemy
    {
        GameObject g = Obj(name, prefabs, 0, 0);
        g.tag = "Enemy";
        Body(g, 1f);
        Box(g, 1f, 1f, false);
        Add<SpriteRenderer>(g);
        Add<Animator>(g);
        T enemy = Add<T>(g);
        // Every enemy gets an Hp image 1 unit above its centre and a 1.2 square EnemyCollision
        // trigger, 0.1 larger on each side than its body, pointing back at it.
        enemy.img = Img("Hp", g);
        enemy.img.transform.localPosition = new Vector3(0, 1, 0);
        Box(Obj("EnemyCollision", g, 0, 0), 1.2f, 1.2f, true).gameObject.AddComponent<EnemyCollision>().enemy = enemy;
        return enemy;
    }

    // The room's spawner on a trigger of its own, added after the room's other parts, so that a
    // boss room's manager hears the player first and the boss theme is the one left playing.
    static void Spawner(Room room)
    {
        // The room's own BoxCollider2D is the one NewRoom puts on the room object, 2*half by
        // 2*top, so the spawner's trigger matches the room bounds.
        BoxCollider2D box = room.GetComponent<BoxCollider2D>();
        GameObject g = Obj("Enemies", room.gameObject, 0, 0);
        Box(g, box.size.x, box.size.y, true);
        room.enemySpawner = Add<RoomEnemyManager>(g);
        room.enemySpawner.room = room;
    }

    static Room NewRoom(string name, GameObject parent, Room.type type, float half, float top)
    {
        GameObject g = Obj(name, parent, 0, 0);
        Room room = Add<Room>(g);
        room.myType = type;
        // The room bounds and the Enter trigger are both 2*half by 2*top and centred on the room.
        // With half 20 and top 10 that is 40 by 20.
        Box(g, half * 2, top * 2, true);
        Box(Obj("Enter", g, 0, 0), half * 2, top * 2, true).gameObject.AddComponent<enterCollision>().room = room;
        // The floor is always centred at y -9 and 2 tall, so its top is at -8 whatever top is. The
        // walls sit at ±half and the ceiling at y top.
        Box(Obj("Floor", g, 0, -9), half * 2, 2f, false).gameObject.tag = "Plane";
        Box(Obj("WallLeft", g, -half, 0), 1f, top * 2, false).gameObject.tag = "Wall";
        Box(Obj("WallRight", g, half, 0), 1f, top * 2, false).gameObject.tag = "Wall";
        Box(Obj("Ceiling", g, 0, top), half * 2, 1f, false).gameObject.tag = "Wall";
        GameObject totem = Img("Portal", Obj("Canvas", g, 0, 0)).gameObject;
        // The portal image sits 6 below the room centre on a Canvas child, with four arrow images
        // under it.
        totem.transform.localPosition = new Vector3(0, -6, 0);
        room.portal = Add<Portal>(totem);
        room.portal.room = room;
        room.portal.leftArrow = Img("LeftArrow", totem).gameObject;
        room.portal.rightArrow = Img("RightArrow", totem).gameObject;
        room.portal.topArrow = Img("TopArrow", totem).gameObject;
        room.portal.bottomArrow = Img("BottomArrow", totem).gameObject;
        return room;
    }
}
