/*
 * Keeps two damaging orbs circling the player on opposite sides for 30 seconds. The first instance
 * clones itself in Start, and the copy's position is mirrored through the player. Enemies and
 * bosses take damage when they enter, and enemies keep taking it on every physics step they stay
 * in contact.
 */
using UnityEngine;

public class FireCircle : MonoBehaviour
{
    public static float damage = 2f;
    private float timer;
    private float duration = 30f;
    private static float speed = 8f;
    private static float distance = 3f;
    
    private float tx;
    private float ty;


    private bool isClone = false;
    private FireCircle clone;

    private void Start()
    {
        if(!isClone)
        {
            // isClone is set on the copy before its Start runs, so the copy does not clone again.
            clone = Instantiate(this);
            clone.isClone = true;
            if(clone.clone != null)
            {
                Destroy(clone.clone);
            }

        }
    }
    private float Sin()
    {
        // Sin and Cos each advance their own phase by 8 radians per second; called once each per
        // frame, they stay equal, giving a full orbit about every 0.79 seconds at radius 3.
        ty += Time.deltaTime * speed;
        return Mathf.Sin(ty);
    }
    private float Cos()
    {
        tx += Time.deltaTime * speed;
        return Mathf.Cos(tx);
    }
    private void Update()
    {
        if(isClone)
        {
            transform.position = (Vector2)Player.instance.transform.position - new Vector2(Cos() * distance, Sin() * distance);
        }
        else
        {
            transform.position = (Vector2)Player.instance.transform.position + new Vector2(Cos() * distance, Sin() * distance);
        }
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
        }
        if(collision.GetComponent<BossParent>() != null)
        {
            Debug.Log("Boss");
            collision.GetComponent<BossParent>().getDamage(StatusManager.instance.SetDamage(damage));
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.isTrigger == false && collision.tag != "Player" && collision.GetComponent<Enemy>() != null)
        {
            collision.GetComponent<Enemy>().GetDamage(StatusManager.instance.SetDamage(damage));
        }
    }
}
