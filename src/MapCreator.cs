/*
 * Builds a random grid of up to fifteen rooms outward from spawnRoom, spaced 200 world units
 * apart, and links neighbouring rooms and their portals both ways. It then attaches a boss room
 * and draws a minimap of icons. Start sets the order: Create_Stage grows the grid recursively, and
 * PlusLinkRoom adds extra left–right links. The icon loop copies each room's world x and y into
 * its icon's local position, spawnBossRoom runs as a coroutine, and setMonsterNum sets enemy
 * counts by distance from the origin. createdRooms and roomNumber are shared by all these steps
 * and by the Tab-driven icon refresh, so roomNumber is reset to the real count before anything
 * indexes the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapCreator : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake to this component; a later instance would replace it.
    /// </summary>
    public static MapCreator instance;           
    public Room spawnRoom;
    bool bossRoomSpawn;
    /// <summary>
    /// Rooms still allowed to be created. Create_Stage decrements it once per room made and stops
    /// growing at zero, so the total stays at most the starting value however deep the recursion
    /// goes.
    /// </summary>
    public int cnt;

    public GameObject[] rooms;    
    public GameObject bossRoom;
    /// <summary>
    /// Target count before generation. Start overwrites it with the number actually made, and the
    /// icon loops and the boss draw use it as the bound that leaves spawnRoom out.
    /// </summary>
    int roomNumber = 15;    
    /// <summary>
    /// Generated rooms in creation order, with spawnRoom appended last once generation ends;
    /// isExistRoom scans it so no cell is filled twice.
    /// </summary>
    List<Room> createdRooms;

    public GameObject icon_Player;
    public GameObject icon_Enemy;
    public GameObject[] enemy_Icons;
    public GameObject icon_Boss;
    public GameObject icon_Clear;
    public GameObject[] clear_Icons;
    public GameObject icon_Spawn;
    public GameObject icon_Root;
    public GameObject icon_Root_Vertical;
    /// <summary>
    /// Gets every connector icon made, both for room links and for the boss room link.
    /// </summary>
    public List<GameObject> root_Icons;
    public ScrollRect scroll;
    

    public GameObject MiniMap;    
    public GameObject iconBox;
    public bool mapActive;
    private void Awake()
    {
        instance = this;               
    }
    

    private void Update()
    {
        // Tab toggles the map, resets the scroll view to its bottom-left normalized corner and
        // blocks skills while the map is open. Icons are refreshed only on this toggle, so they
        // show room state as of the last key press.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            SoundManager.instance.PlayClickSound();
            scroll.normalizedPosition = Vector2.zero;
            mapActive = !mapActive;
            SkillParent.canActiveSkill = !mapActive;
            MiniMap.SetActive(mapActive);            
            activeMapIcons();
        }
        // Escape only closes the map and leaves the icons as they were; the click sound plays even
        // when the map is already closed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SoundManager.instance.PlayClickSound();
            mapActive = false;
            SkillParent.canActiveSkill = true;
            MiniMap.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the clear icon for each cleared generated room and the enemy icon otherwise, then
    /// hides both for a room flagged enter and moves the player icon onto it. If several rooms
    /// carry enter, the last one in list order decides where the player icon goes.
    /// </summary>
    void activeMapIcons()
    {
        for (int i = 0; i < roomNumber; i++)
        {
            if (createdRooms[i].cleared)
            {
                createdRooms[i].icon_Clear.SetActive(true);
                createdRooms[i].icon_Enemy.SetActive(false);
            }
            else
            {
                createdRooms[i].icon_Clear.SetActive(false);
                createdRooms[i].icon_Enemy.SetActive(true);
            }
            if (createdRooms[i].enter)
            {
                createdRooms[i].icon_Clear.SetActive(false);
                createdRooms[i].icon_Enemy.SetActive(false);
                icon_Player.transform.position = createdRooms[i].icon_Clear.transform.position;
                icon_Player.SetActive(true);
            }
        }
        // spawnRoom sits past roomNumber, so it is handled here; being checked last, an entered
        // spawn room overrides any player icon position set in the loop.
        if (spawnRoom.enter)
        {
            icon_Spawn.SetActive(false);
            icon_Player.SetActive(true);
            icon_Player.transform.position = icon_Spawn.transform.position;
        }
        else
        {            
            icon_Spawn.SetActive(true);
        }
    }

    void Start()
    {
        // Must exist before Create_Stage, which both fills it and reads it through isExistRoom.
        createdRooms = new List<Room>();
        icon_Player.transform.localPosition = Vector3.zero;
        icon_Enemy.transform.localPosition = Vector3.zero;       

        // Resets the budget so Create_Stage can make at most fifteen rooms.
        cnt = roomNumber;
        Create_Stage(spawnRoom);
        PlusLinkRoom();
        // From here on roomNumber is the count generation reached, which dead ends can keep below
        // 15.
        roomNumber = createdRooms.Count;
        // Sized before spawnRoom is appended, so the spawn room gets no enemy or clear icon;
        // icon_Spawn marks it instead.
        enemy_Icons = new GameObject[roomNumber];
        clear_Icons = new GameObject[roomNumber];
        // This local, found by the scene object name "Icons", hides the iconBox field; the loop
        // below parents to it, while spawnBossRoom parents the boss connector to the field.
        GameObject iconBox = GameObject.Find("Icons");
        // Appended after the arrays are sized, so the loop below still skips it while isExistRoom
        // and setMonsterNum now see it.
        createdRooms.Add(spawnRoom);

        for (int i = 0; i < roomNumber; i++)
        {
            // icon 생성
            enemy_Icons[i] = Instantiate(icon_Enemy);
            clear_Icons[i] = Instantiate(icon_Clear);

            // iconBox를 부모로 만들어줌            
            enemy_Icons[i].transform.SetParent(iconBox.transform);
            clear_Icons[i].transform.SetParent(iconBox.transform);

            // 비활성화
            enemy_Icons[i].SetActive(false);
            clear_Icons[i].SetActive(false);

            createdRooms[i].icon_Enemy = enemy_Icons[i];
            createdRooms[i].icon_Clear = clear_Icons[i];
            // Icon local position copies the room's world x and y one to one, so rooms 200 units
            // apart get icons 200 units apart in the icon box. Example: a room at (-200, 200) gets
            // both icons at local (-200, 200).
            clear_Icons[i].transform.localPosition = enemy_Icons[i].transform.localPosition = new Vector2(createdRooms[i].transform.position.x, createdRooms[i].transform.position.y);
            // Each existing link gets a connector icon 100 units toward the neighbour, halfway
            // between the two icons. Both ends of a link between two generated rooms hold a
            // reference, so such a link makes two connectors at the same spot; a link to spawnRoom
            // makes one.
            if (createdRooms[i].left != null)
            {
                GameObject root = Instantiate(icon_Root);
                root.transform.SetParent(iconBox.transform);
                root.name = createdRooms[i].gameObject.name + "Left";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(clear_Icons[i].transform.localPosition.x, clear_Icons[i].transform.localPosition.y);
                root.transform.localPosition = rootPos + new Vector2(-100, 0);
                root.SetActive(true);
            }
            if (createdRooms[i].right != null)
            {
                GameObject root = Instantiate(icon_Root);
                root.transform.SetParent(iconBox.transform);
                root.name = createdRooms[i].gameObject.name + "Right";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(clear_Icons[i].transform.localPosition.x, clear_Icons[i].transform.localPosition.y);
                root.transform.localPosition = rootPos + new Vector2(+100, 0);
                root.SetActive(true);
            }
            if (createdRooms[i].bottom != null)
            {
                GameObject root = Instantiate(icon_Root_Vertical);
                root.transform.SetParent(iconBox.transform);
                root.name = createdRooms[i].gameObject.name + "Bottom";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(clear_Icons[i].transform.localPosition.x, clear_Icons[i].transform.localPosition.y);
                // Subtracting (0, +100) moves the connector down, toward the bottom neighbour.
                root.transform.localPosition = rootPos - new Vector2(0, +100);
                root.SetActive(true);
            }
            if (createdRooms[i].top != null)
            {
                GameObject root = Instantiate(icon_Root_Vertical);
                root.transform.SetParent(iconBox.transform);
                root.name = createdRooms[i].gameObject.name + "top";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(clear_Icons[i].transform.localPosition.x, clear_Icons[i].transform.localPosition.y);
                // Subtracting (0, -100) moves the connector up, toward the top neighbour.
                root.transform.localPosition = rootPos - new Vector2(0, -100);
                root.SetActive(true);
            }
        }

        //보스방 아이콘
        icon_Boss.SetActive(true);
        // Uses the bossRoom reference's own position, not the instance the coroutine creates; the
        // coroutine moves this icon once the boss room is attached.
        icon_Boss.transform.localPosition = bossRoom.transform.position;

        //스폰방 아이콘
        icon_Spawn.SetActive(true);
        // The spawn icon sits at local zero, the same origin cell isExistRoom always reports as
        // taken.
        icon_Spawn.transform.localPosition = Vector3.zero;        

        MiniMap.SetActive(false);
        // The coroutine runs at once up to its first yield, so the first candidate room is chosen
        // before setMonsterNum runs. The boss room is never added to createdRooms, so
        // setMonsterNum doesn't touch it.
        StartCoroutine(spawnBossRoom());
        setMonsterNum();
    }
    GameObject RandomRoom()
    {
        // The int overload excludes its upper bound, so every prefab in rooms can be drawn.
        return Instantiate(rooms[Random.Range(0, rooms.Length)]);
    }
    bool GetTrueFalse(int percent)
    {
        // Draws 0 to 100 inclusive, 101 values, so the chance is percent/101: 30 gives about
        // 29.7%, and 100 gives 100/101 rather than certainty.
        if (Random.Range(0, 101) < percent)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True only when all four neighbour references are set; spawnBossRoom uses it to skip rooms
    /// with no free link side.
    /// </summary>
    bool isLinkedAllPath(Room room)
    {
        if (room.left == null)
        {
            return false;
        }
        if (room.right == null)
        {
            return false;
        }
        if (room.top == null)
        {
            return false;
        }
        if (room.bottom == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Loops until it attaches the boss room: pick a room with a free link side, wait 0.1 s of real
    /// time, then pick a direction. If that cell is taken, the direction is flagged and a new room
    /// is drawn. Otherwise the boss room is placed 200 units away, rooms and portals are linked
    /// both ways, a connector icon is drawn and the loop ends.
    /// </summary>
    IEnumerator spawnBossRoom()
    {
        // Only indices 0..9 are drawn, or fewer when fewer rooms were generated: the float overload
        // gives values in [0, max], and the cast truncates, so index max comes up only on an exact
        // max.
        GameObject selected = createdRooms[(int)Random.Range(0f, Mathf.Min(10f, roomNumber - 1))].gameObject;
        Room selected_ = selected.GetComponent<Room>();
        GameObject bossRoomPref = Instantiate(bossRoom);
        // Parked at (-5000, 0), beyond the reach of fifteen 200-unit steps from the origin, until
        // a side is chosen.
        bossRoomPref.transform.position = new Vector3(-5000, 0f);
        Room bossRoomScript = bossRoomPref.GetComponent<Room>();
        // arr flags directions found taken and is not cleared between passes, so a flag set for
        // one candidate room still counts after another room is drawn; k counts unflagged
        // directions.
        int[] arr = new int[4];
        int k = 0;
        int pos = 0;
        bool end = false;
        // 인식된 방 중 랜덤
        // 그 방이 이미 꽉 막힌 방(door의 left, right, up, down이 모두 연결됨)인가
        while (true)
        {
            selected = createdRooms[(int)Random.Range(0f, Mathf.Min(10f, roomNumber - 1))].gameObject;
            selected_ = selected.GetComponent<Room>();
            // Redraws without yielding until the room has a free link side.
            while (isLinkedAllPath(selected_))
            {
                selected = createdRooms[(int)Random.Range(0f, Mathf.Min(10f, roomNumber - 1))].gameObject;
                selected_ = selected.GetComponent<Room>();
            }
            yield return new WaitForSecondsRealtime(0.1f);
            // The int overload excludes 4, so each of the four directions can come up.
            int random = Random.Range(0, 4);


            k = 0;
            for (int i = 0; i < 4; i++)
            {
                if (arr[i] == 0)
                {
                    pos = i;
                    k++;
                }
            }
            // With exactly one direction left unflagged, it is forced: arr = {1,1,0,1} makes
            // random 2 (up) whatever was drawn.
            if (k == 1)
            {
                random = pos;
            }

            switch (random)
            {
                case 0:
                    // A taken cell flags the direction, and continue restarts the outer loop with
                    // a new room, skipping the linking, icon and manager steps below.
                    if (isExistRoom(selected_.transform.position + Vector3.left * 200f))
                    {
                        arr[0] = 1;
                        continue;
                    }
                    else
                    {
                        // end stops the loop after this pass has set its links and icon.
                        end = true;
                    }
                    bossRoomPref.transform.position = selected.transform.position + Vector3.left * 200f;
                    selected_.left = bossRoomScript;
                    bossRoomScript.right = selected_;
                    selected_.portal.leftPortal = bossRoomScript.portal;
                    bossRoomScript.portal.rightPortal = selected_.portal;
                    break;
                case 1:
                    if (isExistRoom(selected_.transform.position + Vector3.right * 200f))
                    {
                        arr[1] = 1;
                        continue;
                    }
                    else
                    {
                        end = true;
                    }
                    bossRoomPref.transform.position = selected.transform.position + Vector3.right * 200f;
                    selected_.right = bossRoomScript;
                    bossRoomScript.left = selected_;
                    selected_.portal.rightPortal = bossRoomScript.portal;
                    bossRoomScript.portal.leftPortal = selected_.portal;
                    break;
                case 2:
                    if (isExistRoom(selected_.transform.position + Vector3.up * 200f))
                    {
                        arr[2] = 1;
                        continue;
                    }
                    else
                    {
                        end = true;
                    }
                    bossRoomPref.transform.position = selected.transform.position + Vector3.up * 200f;
                    selected_.top = bossRoomScript;
                    bossRoomScript.bottom = selected_;
                    selected_.portal.topPortal = bossRoomScript.portal;
                    bossRoomScript.portal.bottomPortal = selected_.portal;
                    break;
                case 3:
                    if (isExistRoom(selected_.transform.position + Vector3.down * 200f))
                    {
                        arr[3] = 1;
                        continue;
                    }
                    else
                    {
                        end = true;
                    }
                    bossRoomPref.transform.position = selected.transform.position + Vector3.down * 200f;
                    selected_.bottom = bossRoomScript;
                    bossRoomScript.top = selected_;
                    selected_.portal.bottomPortal = bossRoomScript.portal;
                    bossRoomScript.portal.topPortal = selected_.portal;
                    break;
            }
            // Writes the boss portal into the facing portal of each neighbour the boss room
            // references, including the one just linked.
            if (bossRoomScript.left != null)
            {
                bossRoomScript.left.portal.rightPortal = bossRoomScript.portal;
            }
            if (bossRoomScript.right != null)
            {
                bossRoomScript.right.portal.leftPortal = bossRoomScript.portal;
            }
            if (bossRoomScript.bottom != null)
            {
                bossRoomScript.bottom.portal.topPortal = bossRoomScript.portal;
            }
            if (bossRoomScript.top != null)
            {
                bossRoomScript.top.portal.bottomPortal = bossRoomScript.portal;
            }

            //보스 아이콘 위치
            icon_Boss.transform.localPosition = bossRoomPref.transform.position;

            // The connector goes on the boss icon's side that faces the chosen room: direction 0
            // placed the boss to the left, so the connector is 100 to its right. Each connector
            // here is named with "Left" whichever direction was chosen.
            if (random == 0)
            {
                GameObject root = Instantiate(icon_Root);
                // Parented to the iconBox field, not to the local found in Start.
                root.transform.SetParent(iconBox.transform);
                root.name = selected.gameObject.name + "Left";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(icon_Boss.transform.localPosition.x, icon_Boss.transform.localPosition.y);
                root.transform.localPosition = rootPos + new Vector2(100, 0);
                root.SetActive(true);
            }
            else if (random == 1)
            {
                GameObject root = Instantiate(icon_Root);
                root.transform.SetParent(iconBox.transform);
                root.name = selected.gameObject.name + "Left";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(icon_Boss.transform.localPosition.x, icon_Boss.transform.localPosition.y);
                root.transform.localPosition = rootPos + new Vector2(-100, 0);
                root.SetActive(true);
            }
            else if (random == 2)
            {
                GameObject root = Instantiate(icon_Root_Vertical);
                root.transform.SetParent(iconBox.transform);
                root.name = selected.gameObject.name + "Left";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(icon_Boss.transform.localPosition.x, icon_Boss.transform.localPosition.y);
                root.transform.localPosition = rootPos + new Vector2(0, -100);
                root.SetActive(true);
            }
            else if (random == 3)
            {
                GameObject root = Instantiate(icon_Root_Vertical);
                root.transform.SetParent(iconBox.transform);
                root.name = selected.gameObject.name + "Left";
                root_Icons.Add(root);
                Vector2 rootPos = new Vector2(icon_Boss.transform.localPosition.x, icon_Boss.transform.localPosition.y);
                root.transform.localPosition = rootPos + new Vector2(0, +100);
                root.SetActive(true);
            }

            //배치
            GameObject.Find("BossRoomManager").GetComponent<bossRoomManager>().spawned = true;
            // Each pass that reaches this point has placed the boss room and set end, so the loop
            // exits here.
            if (end)
            {
                break;
            }
        }
    }
    /// <summary>
    /// Grows the grid depth first from cur. Each of the four sides may get a new room, then the
    /// method recurses into the new rooms while the shared cnt budget lasts.
    /// </summary>
    void Create_Stage(Room cur)
    {
        Room c1 = null;
        Room c2 = null;
        Room c3 = null;
        Room c4 = null;
        int[][] probability = new int[4][];
        int[] prob = new int[4] { 100, 80, 60, 40 };
        for (int i = 0; i < 4; i++)
        {
            probability[i] = new int[4];
            for (int j = 0; j < 4; j++)
            {
                // Row i is prob rotated by i: row 0 is {100,80,60,40}, row 1 {80,60,40,100}, row 2
                // {60,40,100,80}, row 3 {40,100,80,60}. A random row gives each room different
                // odds per side.
                probability[i][j] = prob[(i + j) % 4];
            }
        }
        int randomNum = Random.Range(0, 4);
        // pos advances only for sides that pass the free-cell test, so the nth open side uses
        // column n. Example: row 1 with left and top open and right blocked gives left 80 and top
        // 60.
        int pos = 0;
        // 왼쪽
        if (cur.left == null && !isExistRoom(cur.transform.position + Vector3.left * 200f) && cur.transform.position + Vector3.left * 200f != Vector3.zero)
        {
            // A failed roll leaves the side empty but still uses up its column.
            if (GetTrueFalse(probability[randomNum][pos++ % 4]))
            {
                // cnt is checked after the roll, so once it is zero rolls still happen but no room
                // is made.
                if (cnt > 0)
                {
                    cnt--;
                    Room room = RandomRoom().GetComponent<Room>();
                    room.transform.position = cur.transform.position + Vector3.left * 200f;
                    // Named by the budget left after the decrement: the first room made is "14", a
                    // fifteenth would be "0".
                    room.name = "" + cnt;
                    room.right = cur;
                    cur.left = room;
                    createdRooms.Add(room);
                    // Neighbour and portal references are set in pairs, so travel works both ways.
                    cur.portal.leftPortal = room.portal;
                    room.portal.rightPortal = cur.portal;
                    c1 = room;
                }
            }
        }
        // 오른쪽
        if (cur.right == null && !isExistRoom(cur.transform.position + Vector3.right * 200f) && cur.transform.position + Vector3.right * 200f != Vector3.zero)
        {
            if (GetTrueFalse(probability[randomNum][pos++ % 4]))
            {
                if (cnt > 0)
                {
                    cnt--;
                    Room room = RandomRoom().GetComponent<Room>();
                    room.name = "" + cnt;
                    room.transform.position = cur.transform.position + Vector3.right * 200f;
                    room.left = cur;
                    cur.right = room;
                    createdRooms.Add(room);
                    cur.portal.rightPortal = room.portal;
                    room.portal.leftPortal = cur.portal;
                    c2 = room;
                }
            }
        }
        // 위
        if (cur.top == null && !isExistRoom(cur.transform.position + Vector3.up * 200f) && cur.transform.position + Vector3.up * 200f != Vector3.zero)
        {
            if (GetTrueFalse(probability[randomNum][pos++ % 4]))
            {
                if (cnt > 0)
                {
                    cnt--;
                    Room room = RandomRoom().GetComponent<Room>();
                    room.name = "" + cnt;
                    room.transform.position = cur.transform.position + Vector3.up * 200f;
                    room.bottom = cur;
                    cur.top = room;
                    createdRooms.Add(room);
                    cur.portal.topPortal = room.portal;
                    room.portal.bottomPortal = cur.portal;
                    c3 = room;
                }
            }
        }
        // 아래
        if (cur.bottom == null && !isExistRoom(cur.transform.position + Vector3.down * 200f) && cur.transform.position + Vector3.down * 200f != Vector3.zero)
        {
            if (GetTrueFalse(probability[randomNum][pos++ % 4]))
            {
                if (cnt > 0)
                {
                    cnt--;
                    Room room = RandomRoom().GetComponent<Room>();
                    room.name = "" + cnt;
                    room.transform.position = cur.transform.position + Vector3.down * 200f;
                    room.top = cur;
                    cur.bottom = room;
                    createdRooms.Add(room);
                    cur.portal.bottomPortal = room.portal;
                    room.portal.topPortal = cur.portal;
                    c4 = room;
                }
            }
        }
        //위아래좌우
        if (c1 != null && cnt > 0)
        {
            // Children are expanded in the order left, right, bottom, top, each fully before the
            // next, so an early branch can use up the budget and leave later ones as dead ends.
            Create_Stage(c1);
        }
        if (c2 != null && cnt > 0)
        {
            Create_Stage(c2);
        }
        if (c4 != null && cnt > 0)
        {
            Create_Stage(c4);
        }
        if (c3 != null && cnt > 0)
        {
            Create_Stage(c3);
        }
    }
    /// <summary>
    /// Each room gets a 30/101 chance at an extra link. From a room with no right neighbour, it
    /// walks up, right and down, or else down, right and up, reaching the cell directly to the
    /// right; if that room has no left link, the two are joined. Only left–right links are added
    /// here.
    /// </summary>
    void PlusLinkRoom()
    {
        for (int i = 0; i < createdRooms.Count; i++)
        {
            if (GetTrueFalse(30))
            {
                if (createdRooms[i].right == null &&
                 createdRooms[i].top != null &&
                createdRooms[i].top.right != null &&
               createdRooms[i].top.right.bottom != null &&
                createdRooms[i].top.right.bottom.left == null)
                {
                    // Neighbour and portal references are written on both rooms, as in
                    // Create_Stage.
                    createdRooms[i].right = createdRooms[i].top.right.bottom;
                    createdRooms[i].top.right.bottom.left = createdRooms[i];
                    createdRooms[i].portal.rightPortal = createdRooms[i].top.right.bottom.portal;
                    createdRooms[i].top.right.bottom.portal.leftPortal = createdRooms[i].portal;
                }
                else if (
                    createdRooms[i].right == null &&
                 createdRooms[i].bottom != null &&
                createdRooms[i].bottom.right != null &&
               createdRooms[i].bottom.right.top != null &&
                createdRooms[i].bottom.right.top.left == null)
                {
                    createdRooms[i].right = createdRooms[i].bottom.right.top;
                    createdRooms[i].bottom.right.top.left = createdRooms[i];
                    createdRooms[i].portal.rightPortal = createdRooms[i].bottom.right.top.portal;
                    createdRooms[i].bottom.right.top.portal.leftPortal = createdRooms[i].portal;
                }
            }
        }
    }

    //이미 만들어진 방인지 확인
    bool isExistRoom(Vector3 pos)
    {
        // Linear scan, so each check costs one pass over the list; Vector3 == compares with
        // Unity's small tolerance.
        foreach (Room room in createdRooms)
        {
            if (room.transform.position == pos)
            {
                return true;
            }
        }
        // The origin counts as taken even before spawnRoom is in the list, which keeps generation
        // off the spawn cell.
        if (pos == Vector3.zero)
        {
            return true;
        }
        return false;
    }
    void setMonsterNum()
    {
        foreach (Room room in createdRooms)
        {
            // Generated rooms carry numeric names, so only spawnRoom's name can match these
            // filters.
            if (!(room.gameObject.name).Contains("Boss") && !(room.gameObject.name).Contains("Spawn"))
            {
                // Distance is from the world origin. On the 200 grid an adjacent room is 200, a
                // diagonal one about 282.8, two straight steps 400, (2,1) about 447.2 and three
                // steps 600, so nothing on the grid falls between 300 and 400.
                float distToSpawn = Mathf.Sqrt(Mathf.Pow(room.gameObject.transform.position.x, 2) + Mathf.Pow(room.gameObject.transform.position.y, 2));
                // Rooms without an enemy spawner are logged by name and skipped.
                if (room.enemySpawner == null)
                {
                    Debug.Log(room.name);
                    continue;
                }
                if (distToSpawn <= 300f && distToSpawn >= 200f)
                {
                    // The int overload excludes its max: 3 to 6 enemies near spawn, 5 to 8 in the
                    // middle band, and 7 to 11 further out, such as (3,1) at about 632.5.
                    room.enemySpawner.cnt = Random.Range(3, 7);
                }
                else if (distToSpawn >= 400 && distToSpawn <= 600)
                {
                    room.enemySpawner.cnt = Random.Range(5, 9);
                }
                else
                {
                    room.enemySpawner.cnt = Random.Range(7, 12);
                }
                Debug.Log("Room:" + room.gameObject.name + " cnt:" + room.enemySpawner.cnt + " dist:" + distToSpawn);
            }
        }
    }
}
