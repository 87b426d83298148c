/*
 * Creates a one-second area that follows the player and damages each enemy it touches once, plus
 * the first Stage1Boss it touches. The monsters list and the boss field record who was hit, so
 * repeated trigger entries within that second do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarCry : MonoBehaviour
{
    public static float damage = 18.0f;
    private bool col = true;
    private float timer = 1f;
    private List<Enemy> monsters = new List<Enemy>();
    private Stage1Boss boss;

    void Start()
    {
        transform.position = Player.instance.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        // Following the player every frame keeps the area centred on them for its whole life.
        transform.position = Player.instance.transform.position;
        if (timer < 0f)
        {
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.GetComponent<Enemy>() != null || collision.GetComponent<Stage1Boss>() !=null)
        {
            if(collision.GetComponent<Enemy>() != null)
            {
                // Returning here also skips the boss check for this collider.
                if (monsters.Contains(collision.GetComponent<Enemy>()))
                    return;
                collision.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
                monsters.Add(collision.GetComponent<Enemy>());
            }
            // Only Stage1Boss is checked, not BossParent, and boss is set once, so at most one
            // boss takes damage.
            if(collision.GetComponent<Stage1Boss>() != null && boss == null)
            {
                boss = collision.GetComponent<Stage1Boss>();
                boss.getDamage(StatusManager.instance.SetDamage(damage));
            }
            
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.GetComponent<Enemy>() != null || collision.GetComponent<Stage1Boss>() != null)
        {
        }
    }
}
