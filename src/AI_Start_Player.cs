/*
 * Drives a wandering character with two self-restarting coroutines that share the left, right and
 * jump flags, which AI_Start_Col also sets. Think picks left, right or idle every three seconds
 * and may request a jump. Act handles one frame at a time: it moves the transform, applies a jump
 * impulse, flips the sprite and sets animator triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI_Start_Player : MonoBehaviour
{
    public Animator animator;
    public Rigidbody2D rb2d;
    public float speed = 2.0f;
    public bool left, right;
    public bool jump;
    public bool jumping;

    /// <summary>
    /// Components are fetched here because the coroutines started in Start use them from their
    /// first run.
    /// </summary>
    private void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    // Start is called before the first frame update
    void Start()
    {
        left = right = jump = jumping = false;
        StartCoroutine("Act");
        StartCoroutine("Think");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator Act()
    {
        // Act waits one frame, does its work and then starts a fresh copy of itself, so the
        // movement runs once per frame.
        yield return null;
        if (left)
        {
            transform.Translate(new Vector3(-speed * Time.deltaTime, 0));
        }
        if (right)
        {
            transform.Translate(new Vector3(speed * Time.deltaTime, 0));
        }
        // The impulse is applied only while vertical speed is exactly zero, and the jump flag
        // stays set until then.
        if (jump && rb2d.velocity.y == 0)
        {
            rb2d.velocity += Vector2.up * 5;
            jump = false;
        }
        if (left)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else { transform.localScale = new Vector3(1, 1, 1); }
        if (left || right)
        {
            animator.SetTrigger("walk");
        }
        else
        {
            animator.SetTrigger("Idle");
        }
        StartCoroutine("Act");
    }
    public IEnumerator Think()
    {
        // With int arguments the upper bound is excluded, so r is 1, 2 or 3 with equal chance.
        int r = Random.Range(1, 4);
        if (r == 1)
        {
            left = true;
            right = false;
        }
        else if (r == 2)
        {
            left = false;
            right = true;
        }
        else if (r == 3)
        {
            left = false;
            right = false;
            animator.SetTrigger("Idle");
        }

        // r is 1 to 10, so r >= 7 gives a 4-in-10 chance of a jump, and only while a direction is
        // set.
        r = Random.Range(1, 11);
        
        // The int cast truncates, so any vertical speed strictly between -1 and 1 counts as zero
        // here.
        if (r>=7 && (int)rb2d.velocity.y == 0)
        {
            if (left || right)
            { 
                jump = true;
            }
        }
        // The new Think is started only after this three-second wait, so a choice is made every
        // three seconds.
        yield return new WaitForSeconds(3.0f);
        StartCoroutine("Think");
        yield return null;
    }
}
