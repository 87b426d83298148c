/*
 * Hides the system cursor and, on every frame, puts this object at the mouse's world position,
 * keeping the object's own z rather than the camera's.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    Vector3 dir = Vector2.zero;

    Camera MainCam;

    void Start()
    {
        Cursor.visible = false;
        MainCam = GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = gameObject.transform.position.z;

        gameObject.transform.position = mousePos;
    }
}
