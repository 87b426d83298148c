/*
 * Drops a rock from the cursor position under doubled gravity and damages the first enemy or boss
 * it strikes. It destroys itself on its first collision, whatever it hits.
 */
using UnityEngine;

public class Meteor : MonoBehaviour
{
    public static float damage = 30.0f;
    Rigidbody2D rb2d;
    float endY;
    bool col;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        rb2d.gravityScale = 2f;

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // col blocks a second hit if another collision callback arrives before the destroy takes
        // effect; enemies are recognized by tag here, bosses by component.
        if (col)
            return;
        if (collision.transform.tag == "Enemy")
        {
            col = true;
            collision.transform.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
        }
        if (collision.transform.GetComponent<BossParent>() != null)
        {
            col = true;
            Debug.Log("Boss");
            collision.transform.GetComponent<BossParent>().getDamage(StatusManager.instance.SetDamage(damage));
        }
        Destroy(gameObject);
    }
}
