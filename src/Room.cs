/*
 * Holds one grid cell's state and links; MapCreator sets its neighbours, portal and icons, while
 * enter and cleared drive the minimap icons there and the portal fade here.
 */
using UnityEngine;
using UnityEngine.UI;

public class Room : MonoBehaviour
{
    public int width;
    public int height;
    public bool isBossRoom;
    public bool isSpawned;
    public bool enter;
    public bool cleared;

    public Portal portal;

    public Room left;
    public Room right;
    public Room top;
    public Room bottom;
    public RoomEnemyManager enemySpawner;

    public GameObject icon_Clear;
    public GameObject icon_Enemy;
    Image portalImg;
    public enum type
    {
        spawn,
        enemy,
        boss
    }
    public type myType;


    void Start()
    {
        portalImg = portal.GetComponent<Image>();
    }
    void Update()
    {
        //초기방은 포탈 활성화
        if (myType == type.spawn)
        {
            // The spawn room's portal is kept active every frame and never fades.
            portal.gameObject.SetActive(true);
            return;
        }
        //방 진입했으면 포탈 투명화
        if (enter && !cleared && portalImg.color.a > 0)
        {
            // Alpha drops 0.1 per frame, so a fully opaque portal fades out in about ten frames,
            // at a rate tied to frame rate.
            portalImg.color = new Color(portalImg.color.r, portalImg.color.g, portalImg.color.b, portalImg.color.a - 0.1f);
        }

        if (cleared && portalImg.color.a < 1)
        {
            // Once cleared, alpha climbs back by 0.1 per frame until it reaches 1.
            portalImg.color = new Color(portalImg.color.r, portalImg.color.g, portalImg.color.b, portalImg.color.a + 0.1f);
        }


    }
}
