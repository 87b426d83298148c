/*
 * Trigger-stay sensor for a rushing enemy: a Player in range turns tracing on, and touching a Wall
 * turns it off.
 */
using UnityEngine;

public class Rush_Check_Tracing : CheckTracing
{
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            enemy.isTracing = true;
        }
        if(collision.tag == "Wall")
        {
            enemy.isTracing = false;
        }
    }
}
