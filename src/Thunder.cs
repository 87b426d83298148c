/*
 * Places a strike at the cursor that lasts one second and damages each enemy only once by keeping
 * the hit objects in a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Thunder : MonoBehaviour
{
    public static float damage = 15.0f;
    Vector3 startPosition;
    private float timer;
    private float duration = 1;
    List<GameObject> hitted;

    void Start()
    {
        hitted = new List<GameObject>();
        transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // duration is 1, so the strike is destroyed on the first frame its age reaches one second.
        if(timer >= duration)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Enemy>() != null)
        {
            foreach (GameObject go in hitted)
            {
                if (go == collision.gameObject)
                    return;
            }
            Enemy en = collision.GetComponent<Enemy>();
            en.GetDamage(StatusManager.instance.SetDamage(damage));
            hitted.Add(collision.gameObject);
        }
        if (collision.GetComponent<BossParent>() != null)
        {
            Debug.Log("Boss");
            // Bosses are not added to hitted, so a boss takes damage on every trigger entry during
            // that second.
            collision.GetComponent<BossParent>().getDamage(StatusManager.instance.SetDamage(damage));
        }
    }
}
