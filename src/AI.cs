/*
 * Drives a wandering or chasing enemy. The Think coroutine sets the direction and jump flags, and
 * Act turns those flags into Rigidbody2D velocity on each physics step. When not tracing, Think
 * picks a new plan every 10 seconds. When tracing, it steers toward Player.instance every 0.1
 * seconds. Check_Tracing and AI_Col write the public flags from outside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI : Enemy
{
    private BoxCollider2D box;

    /// <summary>
    /// Check_Tracing switches speed between these two values, and Start begins with speedNormal.
    /// </summary>
    public float speedTracing = 5f;
    public float speedNormal = 3f;
    public CircleCollider2D col;

    /// <summary>
    /// Handle of the latest Think coroutine, kept so Check_Tracing can stop it and start a fresh
    /// one.
    /// </summary>
    public IEnumerator think;

    public bool left, right, tracing, jump, jumping;

    void Awake()
    {
        box = GetComponent<BoxCollider2D>();
        // Build calls setSpeed, which gives 2, but Start later replaces that with speedNormal.
        Build();
    }

    void Start()
    {
        left = right = tracing = jump = jumping = false;

        speed = speedNormal;
        think = Think();
        StartCoroutine(think);
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        Act();
    }

    public IEnumerator Think()
    {
        if (!tracing)
        {
            // The int overload excludes 3, so this returns 1 or 2 with even odds.
            if (Random.Range(1, 3)== 1)
            {
                left = true;
                right = false;
            }
            else
            {
                left = false;
                right = true;
            }

            // This rolls 1 to 10, and 7 to 10 gives a 40% jump chance. The cast truncates, so any
            // vertical speed between -1 and 1 (for example 0.8) counts as grounded.
            if (Random.Range(1, 11) >= 7 && (int)rb2d.velocity.y == 0)
            {
                jump = true;
            }

            // Each run starts the next run itself, which keeps the loop going.
            yield return new WaitForSeconds(10);
            think = Think();
            StartCoroutine(think);
        }
        else if (tracing)
        {
            // Positions are truncated, so 3.2 and 3.9 both give 3 and no turn happens within the
            // same unit.
            if ((int)transform.position.x != (int)Player.instance.transform.position.x)
            {
                if (transform.position.x < Player.instance.transform.position.x)
                {
                    right = true;
                    left = false;
                }
                else
                {
                    right = false;
                    left = true;
                }

            }

            if (!jump)
            {
                // This asks for a jump only when the player is more than one unit higher, for
                // example AI y 0 and player y 1.5.
                if (transform.position.y < Player.instance.transform.position.y - 1)
                {
                    jump = true;
                }
            }

            yield return new WaitForSeconds(0.1f);
            think = Think();
            StartCoroutine(think);
        }

    }

    protected override void Act()
    {
        // Tiny vertical speeds are snapped to exactly 0 so that the exact == 0 jump test below can
        // pass while resting.
        if (Mathf.Abs(rb2d.velocity.y) < 0.01f)
        {
            rb2d.velocity = new Vector2(rb2d.velocity.x, 0f);
        }
        if (left)
        {
            rb2d.velocity = new Vector2(-speed, rb2d.velocity.y);
        }

        // This runs after the left branch, so if both flags are set, right wins.
        if (right)
        {
            rb2d.velocity = new Vector2(speed, rb2d.velocity.y);
        }


        if (jump && rb2d.velocity.y == 0)
        {
            // Adds a 5-unit upward impulse and clears the flag, so each request gives one jump.
            rb2d.velocity += Vector2.up * 5f;
            jump = false;
        }





        // Facing comes from the X scale: 1 when moving left, -1 otherwise, including when neither
        // flag is set.
        if (left)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else transform.localScale = new Vector3(-1f, 1f, 1f);

    }

    protected override void setSpeed()
    {
        speed = 2f;
    }

    protected override void setType()
    {
        type = EnemyType.magical;
    }

    protected override void setDamage()
    {
        damage = 7f;
    }
}
