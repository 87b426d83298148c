/*
 * Trigger child of an AI that makes it jump at walls while falling or standing. When not tracing,
 * it turns the AI around after one second of continuous wall contact.
 */
using UnityEngine;

public class AI_Col : MonoBehaviour
{
    AI ai;
    float waitTime = 1f;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        // Caches the parent AI here, while the lines below look it up again on each call.
        ai = transform.parent.GetComponent<AI>();
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "Wall")
        {
            if ((transform.parent.GetComponent<AI>().rb2d.velocity.y <= 0 && collision.tag == "Wall") || collision.tag == "Plane")
            {
                transform.parent.GetComponent<AI>().jump = true;
            }
            if (!transform.parent.GetComponent<AI>().tracing)
            {
                if (timer >= waitTime)
                {
                    timer = 0;

                    // Both flags are inverted, so a left-moving AI now moves right.
                    ai.right = !ai.right;
                    ai.left = !ai.left;
                    return;
                }
                timer += Time.deltaTime;
            }
        }


    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any collider restarts the one-second wall count.
        timer = 0;
    }
}
