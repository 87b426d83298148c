/*
 * Hopping enemy. While grounded and idle, it faces the player and waits stopClock seconds, then
 * leaps with horizontal speed and jumpPower. In the air, it keeps its horizontal speed. Collision
 * callbacks on "Plane" objects set landing, which tracks ground contact, and isMoving, which marks
 * a hop in progress.
 */
using UnityEngine;

public class BubbleEnemy : Enemy
{
    /// <summary>
    /// Seconds of rest on the ground between hops.
    /// </summary>
    private static float stopClock = 1f;
    private static float moveClock = 2f;
    /// <summary>
    /// Starts at 2, above stopClock, so on the first grounded frame the enemy hops at once.
    /// </summary>
    public float stopTimer = 2f;
    float jumpPower = 6f;

    bool landing;
    SpriteRenderer sprite;
    Animator ani;
    float timer;
    bool isMoving;
    // Use this for initialization
    void Start()
    {
        ani = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        Build();
        // Build already fetched rb2d; this line fetches it again.
        rb2d = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {
        Act();
        // Flips the sprite every frame to match dirX, so a left hop shows mirrored.
        if(dirX == -1)
        {
            sprite.flipX = true;
        }
        else
        {
            sprite.flipX = false;
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.tag == "Plane")
        {
            // Touching down ends the hop, so the rest timer in Act can run again.
            isMoving = false;
        }
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if(collision.transform.tag == "Plane")
        {
            landing = true;
        }
    }

   
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.tag == "Plane")
        {
            landing = false;
        }
    }

    protected override void Act()
    {
        
        if (landing && !isMoving)
        {
            // If the X positions are equal, this picks -1 (left).
            dirX = ((transform.position.x) < (Player.instance.transform.position.x)) ? 1 : -1;
            stopTimer += Time.deltaTime;
           
            // The enemy is held still while it rests, so a slope or push cannot slide it.
            rb2d.velocity = Vector2.zero;
            ani.SetTrigger("idle");
            if (stopTimer >= stopClock)
            {
                stopTimer = 0;
              
                // Launch velocity: with speed 5 and jumpPower 6, a left hop is (-5, 6).
                rb2d.velocity = new Vector2(speed *dirX, jumpPower);
                if(dirX == -1)
                {
                    sprite.flipX = true;
                }
                ani.SetTrigger("jump");
                isMoving = true;
            }
        }
        if (!landing)
        {
            // Horizontal speed is reapplied each frame in the air, while gravity keeps its own
            // effect on Y.
            rb2d.velocity = new Vector2(speed * dirX, rb2d.velocity.y);
        }
        
    }

    protected override void setSpeed()
    {
        speed = 5f;
    }

    protected override void setType()
    {
        type = EnemyType.physical;
    }

    protected override void setDamage()
    {
        damage = 8f;
    }
}
