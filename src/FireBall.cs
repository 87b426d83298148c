/*
 * Launches a projectile from the player toward the mouse cursor at a fixed speed, turned to face
 * it, and retires it after three seconds or on its first hit. Start aims and places it once,
 * Update only counts its lifetime, and the trigger callbacks deal damage. The enable flag, shared
 * by both trigger callbacks, keeps one fireball from dealing damage or retiring more than once.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    public static float damage = 5f;
    private float speed = 10f;

    PolygonCollider2D col;
    Vector3 dir;
    private float duration = 3f;
    public float timer;
    Rigidbody2D rb2d;
    private bool enable = true;
    private void Awake()
    {
        col = GetComponent<PolygonCollider2D>();
        rb2d = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        
        // The raw offset from player to cursor is stored first only so the later steps can
        // normalize it; the Vector2 velocity drops the z part.
        rb2d.velocity = Camera.main.ScreenToWorldPoint(Input.mousePosition) - Player.instance.transform.position;
        transform.position = Player.instance.gameObject.transform.position + new Vector3(0 ,transform.lossyScale.x / 2);
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, GetDegree()));
        transform.position += new Vector3(0, transform.lossyScale.y /2 - Player.instance.transform.lossyScale.y / 2 + 0.1f);
        
        // Dividing by the magnitude gives a unit direction, so after scaling by speed the fireball
        // moves at 10 units per second however far away the cursor is.
        rb2d.velocity = new Vector2(rb2d.velocity.x / rb2d.velocity.magnitude, rb2d.velocity.y / rb2d.velocity.magnitude);
        rb2d.velocity = new Vector2(rb2d.velocity.x * speed, rb2d.velocity.y * speed);
    }

    // Update is called once per frame
    void Update()
    {
        
        if (timer <= duration)
        {
            timer += Time.deltaTime;
        }
        if (timer > duration)
        {
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Enemy>() != null && enable)
        {
            collision.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
            enable = false;
            col.enabled = false;
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
        if (collision.GetComponent<BossParent>() != null && enable)
        {
            Debug.Log("Boss");
            collision.GetComponent<BossParent>().getDamage(StatusManager.instance.SetDamage(damage));
            enable = false;
            col.enabled = false;
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
        
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        // Any non-trigger collider that is not tagged Player ends the fireball without dealing
        // damage.
        if (collision.isTrigger == false && collision.tag != "Player" && enable)
        {
            enable = false;
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }
    private float GetDegree()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Converts the cursor angle to degrees and subtracts 90 so the sprite's up axis points at
        // the cursor; a cursor directly to the right gives atan2 of 0, so -90 degrees.
        return Mathf.Atan2(mousePos.y - Player.instance.transform.position.y, mousePos.x - Player.instance.transform.position.x) / Mathf.PI * 180 - 90;
    }
}
