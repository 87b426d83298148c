using UnityEngine;

/// <summary>
/// Detects body contact between an enemy and the player; damage and knockback go through HpManager.
/// </summary>
public class EnemyCollision : MonoBehaviour
{
    public Enemy enemy;
    private BoxCollider2D box;
    // Start is called before the first frame update
    void Start()
    {
        box = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Runs on every physics step while the player overlaps, so contact damage repeats until
    /// HpManager reports invincible. Knockback is pushed away from the parent's position, not this
    /// collider's.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.GetComponent<Player>()!=null && HpManager.instance.stat!= HpManager.status.invincible)
        {
            HpManager.instance.pushed(transform.parent.position);
            HpManager.instance.GetDamage((int)enemy.damage);
        }
    }
}
