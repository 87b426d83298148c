using UnityEngine;
using UnityEngine.SceneManagement;

public class NextStageDoor : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D collision)
    {
        // OnTriggerStay2D runs in the physics step, so a GetKeyDown from the same frame can be
        // missed when no physics step runs that frame.
        if (collision.tag == "Player")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                SceneManager.LoadScene("StartScene");

            }
        }
    }
}
