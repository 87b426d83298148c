/*
 * Tracks whether the player is inside a room by setting room.enter when the player enters this
 * trigger and clearing it when they leave.
 */
using UnityEngine;

public class enterCollision : MonoBehaviour
{
    public Room room;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.GetComponent<Player>()!=null)
        {
            room.enter = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.GetComponent<Player>() != null)
        {
            room.enter = false;

        }
    }
}
