/*
 * Sets enemy.isTracing when the collider passed in is tagged Player. These are not Unity message
 * names, so they run only when called.
 */
using UnityEngine;

public class CheckTracing : MonoBehaviour
{
    public Enemy enemy;

    public void check_isTracingStay(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            enemy.isTracing = true;
        }
    }

    public void check_isTracingOut(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            enemy.isTracing = false;
        }
    }


}
