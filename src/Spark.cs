/*
 * Moves its parent to the cursor and damages each enemy or boss it touches at most once. The
 * objects already hit are kept in one list that the trigger and collision callbacks share.
 */
using UnityEngine;
using System.Collections.Generic;
public class Spark : MonoBehaviour
{
    public static float damage = 15.0f;
    CircleCollider2D col;

    Vector3 startPosition;
    List<GameObject> hitted;
    void Start()
    {
        col = GetComponent<CircleCollider2D>();
        hitted = new List<GameObject>();
        transform.parent.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y, 1);
        StatusManager.instance.SetDamage(damage);
    }
    

    // Update is called once per frame
    void Update()
    {
        
    }
    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Enemy>() != null)
        {
            // A repeat hit returns from the whole method, so the boss check below is skipped for
            // an object already in the list.
            foreach (GameObject go in hitted)
            {
                if (go == collision.gameObject)
                    return;
            }
            collision.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
            // Recording an object right after damaging it means only its first contact deals
            // damage, and later contacts through either callback are ignored.
            hitted.Add(collision.gameObject);
        }
        if (collision.GetComponent<BossParent>() != null)
        {
            Debug.Log("Boss");
            foreach (GameObject go in hitted)
            {
                if (go == collision.gameObject)
                    return;
            }
            collision.GetComponent<BossParent>().getDamage(StatusManager.instance.SetDamage(damage));
            hitted.Add(collision.gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.GetComponent<Enemy>() != null)
        {
            foreach(GameObject go in hitted)
            {
                if(go == collision.gameObject)
                    return;
            }
            
            Enemy en = collision.transform.GetComponent<Enemy>();
            // Collision hits pass the static damage directly, without StatusManager.SetDamage,
            // unlike the trigger path.
            en.GetDamage(damage);
            hitted.Add(collision.gameObject);

        }
    }
}
