/*
 * While Escape is held it hides the player's stat canvas on every frame, and while this object is
 * active it shows the cursor.
 */
using UnityEngine;

public class StatButton : MonoBehaviour
{
    public GameObject canvas;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Player.instance.statCanvas.SetActive(false);
        }

        if(gameObject.activeSelf) {
            Cursor.visible = true;
        }
    }
}
