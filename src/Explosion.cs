/*
 * Short-lived explosion that stays active for 0.4 s, then resets its timer, clears enable and
 * disables itself. While enable is set, a Player entering its trigger takes 10 damage.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    CircleCollider2D col;
    public Animator ani;
    public float timer;
    public bool enable;
    public void Start()
    {
        col = GetComponent<CircleCollider2D>();
        // Replaces any Animator set in the Inspector with the one on this object.
        ani = GetComponent<Animator>();
    }
    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 0.4f)
        {
            enable = false;
            timer = 0;
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && enable)
        {
            HpManager.instance.GetDamage(10);
        }
    }
}
