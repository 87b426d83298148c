/*
 * Gives the player back two jumps and clears the jumping flag when this collider touches or
 * overlaps an object tagged "Plane" while the player rises no faster than 1 unit per second. All
 * four callbacks repeat the same test, so both solid contacts and trigger overlaps count, on the
 * first frame and on every physics step they last.
 */
using UnityEngine;

public class CheckJump : MonoBehaviour
{
    Player player;
    BoxCollider2D col;

    void Start()
    {
        player = Player.instance;
        col = GetComponent<BoxCollider2D>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Plane")
        {
            // Just after Player.Jump sets velocity.y to 15, the stay callbacks still fire, but 15
            // > 1 blocks the reset, so the jump just spent is not handed back.
            if (Player.instance.rb2d.velocity.y <= 1)
            {
                player.jump = 2;
                player.jumping = false;
            }
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.transform.tag == "Plane")
        {
            if (Player.instance.rb2d.velocity.y <= 1)
            {
                player.jump = 2;
                player.jumping = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "Plane")
        {
            if (Player.instance.rb2d.velocity.y <= 1)
            {
                player.jump = 2;
                player.jumping = false;
            }
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.transform.tag == "Plane")
        {
            if (Player.instance.rb2d.velocity.y <= 1)
            {
                player.jump = 2;
                player.jumping = false;
            }
        }
    }
}
