/*
 * Pooled projectile that explodes and deactivates when it hits a Player, Plane or Wall collider.
 * Reset restores its physics state before each reuse.
 */
using UnityEngine;

public class CannonBall : MonoBehaviour
{
    public GameObject exp;
    bool col = false;
    Rigidbody2D rb2d;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (col == false)
        {
            if (collision.tag == "Player")
            {
                disableCannonBall();
            }
            // Ground and wall hits end the ball the same way player hits do.
            if (collision.tag == "Plane" || collision.tag == "Wall")
            {
                disableCannonBall();
            }
        }
    }

    public void activeCannonBall()
    {
        resetCannonBall();
        gameObject.SetActive(true);
    }

    public void disableCannonBall()
    {
        resetCannonBall();
        explosion();
        gameObject.SetActive(false);
    }

    public void resetCannonBall()
    {
        col = false;
        // Reset can run before Start has cached the body, for example on a first activation from
        // the pool, so it fetches the body here when needed.
        if (rb2d == null)
        {
            rb2d = gameObject.GetComponent<Rigidbody2D>();
        }
        // Gravity is restored to 1 and the ball is stopped, so each launch starts from the same
        // state.
        rb2d.gravityScale = 1;
        rb2d.velocity = Vector3.zero;
    }

    public void explosion()
    {
        // The explosion is one object moved to the ball and restarted, with its Explosion timer
        // reset and enable set.
        exp.transform.position = gameObject.transform.position;
        exp.SetActive(true);
        exp.GetComponent<AudioSource>().Play();
        exp.GetComponent<Explosion>().timer = 0;
        exp.GetComponent<Explosion>().enable = true;
    }
}
