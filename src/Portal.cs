/*
 * Lets the player jump between neighbouring rooms from a room's totem. Clicking the totem toggles
 * arrow buttons for the sides that have a linked portal or a neighbouring room, and clicking an
 * arrow moves the camera and the player there. MapCreator fills the four portal links, and the
 * room field gives neighbour rooms as a fallback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Portal : MonoBehaviour
{
    public bool left;
    public bool right;
    public bool top;
    public bool bottom;
    public Portal leftPortal;
    public Portal rightPortal;
    public Portal topPortal;
    public Portal bottomPortal;
    public Room room;

    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject topArrow;
    public GameObject bottomArrow;
    public bool activeButtons;

    public bool spawned;
    // Start is called before the first frame update
    void Start()
    {
        // Only syncs the assigned arrows to the starting activeButtons; it doesn't check which
        // sides have links.
        if (leftArrow != null)
        {
            leftArrow.SetActive(activeButtons);
        }
        if(bottomArrow != null)
        {
            bottomArrow.SetActive(activeButtons);
        }
        if (rightArrow != null)
        {
            rightArrow.SetActive(activeButtons);
        }
        if (topArrow != null)
        {
            topArrow.SetActive(activeButtons);
        }
    }

    public void OnClickTotem()
    {
        SoundManager.instance.PlayClickSound();
        // Sides with neither a portal link nor a neighbour room keep the state Start gave their
        // arrows.
        activeButtons = !activeButtons;
        if (leftPortal != null || room.left !=null)
        {
            leftArrow.SetActive(activeButtons);

        }
        if (bottomPortal != null || room.bottom !=null)
        {
            bottomArrow.SetActive(activeButtons);
        }
        if (rightPortal != null || room.right !=null)
        {
            rightArrow.SetActive(activeButtons);
        }
        if (topPortal != null || room.top !=null)
        {
            topArrow.SetActive(activeButtons);
        }
    }
    //클릭하면 끄는 기능
    public void OnClickLeftArrow()
    {
        SoundManager.instance.PlayClickSound();

        // Fallback when no portal is linked but the room has a neighbour: move there and return
        // without toggling the arrows off.
        if (leftPortal == null)
        {
            Debug.Log("PortalNone");
            if(room.left != null)
            {
              adjustCam(room.left);
               Player.instance.transform.position = room.left.portal.gameObject.transform.position;
            }
            return;
        }
        // The target room is looked up two levels above the linked portal, so a portal must sit as
        // a grandchild of its Room.
        adjustCam(leftPortal.transform.parent.parent.GetComponent<Room>());
        // The Vector2 cast sets z to 0, keeping the player on the 2D plane.
        Player.instance.transform.position = (Vector2)leftPortal.transform.position;
        // Toggles this totem's arrows back off, since they were on for the click.
        OnClickTotem();
    }
    public void OnClickRightArrow()
    {
        SoundManager.instance.PlayClickSound();

        if (rightPortal == null)
        {
            Debug.Log("PortalNone");
            if (room.right != null)
            {
                adjustCam(room.right);
                Player.instance.transform.position = room.right.portal.gameObject.transform.position;
            }
            return;
        }
        adjustCam(rightPortal.transform.parent.parent.GetComponent<Room>());
        Player.instance.transform.position = (Vector2)rightPortal.transform.position;
        OnClickTotem();

    }
    public void OnClickBottomArrow()
    {
        SoundManager.instance.PlayClickSound();

        if (bottomPortal == null)
        {
            Debug.Log("PortalNone");
            if (room.bottom != null)
            {
                adjustCam(room.bottom);
                Player.instance.transform.position = room.bottom.portal.gameObject.transform.position;
            }
            return;
        }
        adjustCam(bottomPortal.transform.parent.parent.GetComponent<Room>());
        Player.instance.transform.position = (Vector2)bottomPortal.transform.position;
        OnClickTotem();

    }
    public void OnClickTopArrow()
    {
        SoundManager.instance.PlayClickSound();

        if (topPortal == null)
        {
            if (room.top != null)
            {
                Debug.Log("PortalNone");
                adjustCam(room.top);
                Player.instance.transform.position = room.top.portal.gameObject.transform.position;
            }
            return;
        }
        adjustCam(topPortal.transform.parent.parent.GetComponent<Room>());
        Player.instance.transform.position = (Vector2)topPortal.transform.position;
        OnClickTotem();
    }
    public void adjustCam(Room room)
    {
        // Centres the camera on the room, then moves it to z = -10, behind the 2D plane, so it
        // keeps showing the scene.
        Player.instance.mainCam.transform.position = room.transform.position;
        Player.instance.mainCam.transform.position += new Vector3(0, 0, -10);
    }
}
