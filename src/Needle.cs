/*
 * Fires a ring of twelve needles outward from the player, 30 degrees apart. Each needle's Start
 * spawns the next one with cnt one higher until cnt reaches 11, then places itself one unit from
 * the player along its own facing. Update moves it straight out at 5 units per second for up to 30
 * seconds, and hitting an enemy, a boss, or anything tagged Plane or Wall retires it.
 */
using UnityEngine;

public class Needle : MonoBehaviour
{
    public static float damage = 15.0f;
    private float speed = 5.0f;

    private float duration = 30f;

    private float dz;
    public int cnt;
    private bool isClone = false;
    private Needle clone;
    public Vector3 dir;
    private float timer;
    private void Start()
    {
        // Starting from cnt 0, copies are made for cnt 1 through 11, so there are twelve needles;
        // each copy is turned 30 degrees further, and 12 × 30 covers the full circle.
        if(cnt < 11)
        {
            clone = Instantiate(this);
            clone.cnt = cnt + 1;
            // This value is replaced when the copy's own Start recomputes dir from its rotation.
            clone.dir = new Vector2(Mathf.Cos(clone.transform.eulerAngles.z * Mathf.PI / 180), Mathf.Sin(clone.transform.eulerAngles.z * Mathf.PI / 180));
            clone.transform.position = Player.instance.transform.position;
            clone.transform.rotation = Quaternion.Euler(new Vector3(0, 0, transform.eulerAngles.z + 30));
        }
        // Adding 90 degrees makes the needle's local up axis its travel direction: at z rotation
        // 0, dir is (0, 1), straight up; at 30 it is about (-0.5, 0.87), up and to the left.
        dir = new Vector2(Mathf.Cos((transform.eulerAngles.z + 90) * Mathf.PI / 180), Mathf.Sin((transform.eulerAngles.z+ 90) * Mathf.PI / 180));
        transform.position = Player.instance.transform.position + dir;

    }
    private void setDirection()
    {
        Debug.Log(transform.eulerAngles.z);
        dir = new Vector2(Mathf.Cos((transform.eulerAngles.z + 90) * Mathf.PI / 180), Mathf.Sin((transform.eulerAngles.z + 90) * Mathf.PI / 180));
        transform.position = Player.instance.transform.position;
    }
    // Update is called once per frame
    void Update()
    {
        transform.position += dir * Time.deltaTime * speed;
        timer += Time.deltaTime;
        if(timer >= duration)
        {
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.GetComponent<Enemy>() != null)
        {
            collision.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
        if(collision.GetComponent<BossParent>() != null)
        {
            Debug.Log("Boss");
            collision.GetComponent<BossParent>().getDamage(StatusManager.instance.SetDamage(damage));
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
        if (collision.tag == "Plane" || collision.tag == "Wall")
        {
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        // Damages an overlapping enemy again on every physics step that the overlap lasts.
        if (collision.GetComponent<Enemy>() != null)
        {
            collision.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
        }
        if (collision.tag == "Plane" || collision.tag == "Wall")
        {
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }
}
