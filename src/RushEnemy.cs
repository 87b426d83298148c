/*
 * Enemy that charges in bursts. After a 1.5 s wait, if tracing is on, it dashes toward the
 * player's side at speed 10, stopping after 10 units or 5 seconds, and then waits again. Act
 * handles the wait and the start of a dash, and calls Move on each frame of the dash. stop ends
 * the dash and clears tracing, so the enemy must sight the player again before it can rush.
 */
using UnityEngine;

public class RushEnemy : Enemy
{
    public bool moving;
    public bool isWaiting = true;
    public float waitClock = 1.5f;
    public float waitTimer;
    private Vector3 start;
    private float moveDist = 10;
    private float moveTimer = 5;
    public float traceTimer;
    public float traceTime = 5;
    public float timer;

    void Awake()
    {
        // rb2d is fetched before Build runs.
        rb2d = GetComponent<Rigidbody2D>();
        Build();
    }
    private void Update()
    {
        Act();
    }
    /// <summary>
    /// Per-frame dash step. Either limit ends the dash through stop, which leaves dirX at 0, so the
    /// horizontal velocity written below becomes 0.
    /// </summary>
    private void Move()
    {
        timer += Time.deltaTime;
        if (getDist() >= moveDist)
        {
            moving = false;
            dirX = 0;
            stop();
        }
        if (timer >= moveTimer)
        {
            moving = false;
            dirX = 0;
            stop();
        }
        rb2d.velocity = new Vector3(dirX * speed, rb2d.velocity.y, 0);
        // Flip the sprite only when its facing disagrees with the movement.
        if (rb2d.velocity.x > 0 && transform.localScale.x < 0f
                || rb2d.velocity.x < 0 && transform.localScale.x > 0f)
            transform.localScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y, transform.localScale.z);
    }
    private void stop()
    {
        isTracing = false;
        timer = 0;
        dirX = 0;
        rb2d.velocity *= new Vector2(0, 1);
        isWaiting = true;
    }

    private float getDist()
    {
        // Straight-line distance from the point where the dash began.
        return Mathf.Sqrt(Mathf.Pow(start.x - transform.position.x, 2) + Mathf.Pow(start.y - transform.position.y, 2));
    }

    protected override void Act()
    {
        if (isWaiting)
        {
            waitTimer += Time.deltaTime;
            if (waitClock <= waitTimer)
            {
                waitTimer = 0;
                isWaiting = false;
            }
            return;
        }
        
        // Without tracing, the enemy stays in place after its wait.
        if (isTracing == false)
        {
            return;
        }
        if (moving)
        {
            Move();
            return;
        }
        else
        {
            timer = 0;
            moving = true;
            // Start a dash by recording the start point for the distance limit and heading to the
            // player's side.
            start = transform.position;
            if (transform.position.x < Player.instance.transform.position.x)
                dirX = 1;
            else
                dirX = -1;
            rb2d.velocity = new Vector3(dirX * speed, rb2d.velocity.y);
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * (rb2d.velocity.x / Mathf.Abs(rb2d.velocity.x)), transform.localScale.y, transform.localScale.z);
        }
    }
    protected override void setSpeed()
    {
        speed = 10;
    }
    protected override void setType()
    {
        type = EnemyType.physical;
    }
    protected override void setDamage()
    {
        damage = 10;
    }
}
