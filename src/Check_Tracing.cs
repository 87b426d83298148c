/*
 * Trigger zone that switches an AI between tracing and wandering when the player enters or leaves
 * it.
 */
using UnityEngine;

public class Check_Tracing : MonoBehaviour
{
    public AI ai;
   
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject == Player.instance.gameObject)
        {
            ai.tracing = true;
            ai.speed = ai.speedTracing;

            // Restarting Think makes the tracing branch run at once instead of after the wander
            // wait, which can last up to 10 seconds.
            ai.StopCoroutine(ai.think);
            ai.think = ai.Think();
            ai.StartCoroutine(ai.think);

        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject == Player.instance.gameObject)
        {
            // The running Think continues, and its next run (within 0.1 s) takes the wandering
            // branch.
            ai.tracing = false;
            ai.speed = ai.speedNormal;
        }
    }

}
