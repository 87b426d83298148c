/*
 * Enemy projectile that aims once, at Start, by rotating toward the player and flying at speed 5.
 * It is destroyed after travelling 10 units from where it started. Hitting the player deals 6
 * damage. Hitting the player or any solid collider not tagged Enemy deactivates it and moves it
 * under the Trash object.
 */
using UnityEngine;

public class Fireball_enemy : MonoBehaviour
{
    Vector2 dir = Vector2.zero;
    float speed = 5;
    Vector2 startPosition;
    void Awake()
    {
    }

    void Start()
    {
        startPosition = transform.position;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, GetDegree()));
        // The direction is fixed at launch, so the fireball flies straight at where the player was
        // then.
        dir = (Player.instance.transform.position - transform.position).normalized;
        GetComponent<Rigidbody2D>().velocity = dir * speed;
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector2.Distance(startPosition, transform.position) > 10)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            HpManager.instance.GetDamage(6);
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // Only non-trigger colliders stop it, so other sensors pass through.
        if (collision.isTrigger == false && collision.tag != "Enemy")
        {
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }

    private float GetDegree()
    {
        // Atan2 gives the angle to the player, and subtracting 90 turns the sprite's up axis
        // toward them; a player straight above gives 0.
        return Mathf.Atan2(Player.instance.transform.position.y - transform.position.y, Player.instance.transform.position.x - transform.position.x) * Mathf.Rad2Deg - 90;
    }

}
