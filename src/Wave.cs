/*
 * Sends a row of four waves in the direction the player faces. The first wave takes its direction
 * and position from the player. Each wave spawns the next after 0.2 real seconds and passes on the
 * direction, a shorter scale and a place behind itself. Every wave moves at 5 units per second, is
 * destroyed after 1.5 seconds, and retires on hitting an enemy, a boss, or anything tagged Wall or
 * Plane.
 */
using UnityEngine;

public class Wave : MonoBehaviour
{
    public static float damage = 3f;
    private float speed = 5f;
    private float cloneTime = 0.1f;
    private float lifeTime = 1.5f;
    private bool left = false;
    private bool right = false;
    private int cnt = 0;
    private float timer = 0f;
    private bool col =false;
    private Wave clone;
    private Vector2 dir;
    private void Start()
    {
        if(cnt == 0)
        {
            // A flipped sprite means the player faces left.
            left = Player.instance.sprite.flipX;
            right = !left;
            transform.position = Player.instance.transform.position + Vector3.up * 0.3f;
        }
        StartCoroutine(CreateClone());
    }
    private System.Collections.IEnumerator CreateClone()
    {
        // A realtime wait ignores Time.timeScale, so the spacing holds even when game time is
        // slowed or paused.
        yield return new WaitForSecondsRealtime(0.2f);
        // cnt runs from 0 to 3, so waves 0, 1 and 2 each spawn one more, making four in total.
        if(cnt < 3)
        {
            clone = Instantiate(this);
            clone.cnt = cnt + 1;
            // Each copy is 0.25 shorter in y than its parent: from a y scale of 1, the row goes 1,
            // 0.75, 0.5, 0.25.
            clone.transform.localScale = transform.localScale - new Vector3(0, 0.25f);
            clone.left = left;
            clone.right = right;
            clone.transform.position = transform.position;
            // The copy is set 0.4 units against the travel direction, so it trails behind its
            // parent.
            if (left)
            {
                clone.transform.position += Vector3.right * 0.4f;
            }
            else
            {
                clone.transform.position += Vector3.left * 0.4f;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0)
            Destroy(gameObject);
        if (left)
            transform.position += Vector3.left * Time.deltaTime * speed;
        else
            transform.position += Vector3.right * Time.deltaTime * speed;


    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(col == true)
        {
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
            return;
        }
        if (collision.tag == "Wall" || collision.tag == "Plane")
        {
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
        if (collision.GetComponent<Enemy>() != null)
        {
            collision.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
        if (collision.GetComponent<BossParent>() != null)
        {
            Debug.Log("Boss");
            collision.GetComponent<BossParent>().getDamage(StatusManager.instance.SetDamage(damage));
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }
}
