using UnityEngine;
using UnityEngine.SceneManagement;

public class NextStageDoor : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D collision)
    {
        // OnTriggerStay2D runs in the physics step, which a frame can skip, so the held key is
        // read rather than its one-frame key-down.
        if (collision.tag == "Player")
        {
            if (Input.GetKey(KeyCode.E))
            {
                SceneManager.LoadScene("StartScene");

            }
        }
    }
}
