/*
 * Abstract enemy base with health, HP bar, death and loot. Subclasses provide Act and the speed,
 * type and damage setters, which Build applies. Damage and healing go through the same clamp, bar
 * refresh and death check.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class Enemy : MonoBehaviour
{
    public enum EnemyType
    {
        physical = 0,
        magical
    }

    public Room myRoom;
    public Vector3 spawnPoint;

    public Image img;
    public float maxHp = 15, curHp = 15;

    public int dirX = 1;


    public Rigidbody2D rb2d;

    public RoomEnemyManager manager;
    public bool isDead;
    public float speed;
    public bool isTracing;
    public float damage;
    public EnemyType type;


    private void Update()
    {
        // An enemy whose box collider no longer touches its room's box collider is sent back to
        // spawnPoint.
        if(!myRoom.GetComponent<BoxCollider2D>().IsTouching(GetComponent<BoxCollider2D>()))
        {
            gameObject.transform.position = spawnPoint;
        }
    }
    /// <summary>
    /// Runs the three setters and caches the Rigidbody2D; the subclasses shown call it in Awake or
    /// Start.
    /// </summary>
    public void Build()
    {
        setDamage();
        setSpeed();
        setType();
        rb2d = GetComponent<Rigidbody2D>();


    }

    protected abstract void Act();

    protected abstract void setSpeed();

    protected abstract void setType();

    protected abstract void setDamage();
    public void AdjustHpBar()
    {
        img.fillAmount = curHp / maxHp;
    }

    /// <summary>
    /// A negative value lowers health, so this path can also kill.
    /// </summary>
    public void HpPlus(int val)
    {
        curHp += val;
        if (curHp > maxHp) curHp = maxHp;

        AdjustHpBar();
        IsDead();
    }

    public void GetDamage(float val)
    {
        curHp -= val;
        if (curHp < 0) curHp = 0;

        AdjustHpBar();
        IsDead();
    }

    void IsDead()
    {
        // The isDead guard makes the drop and the kill count happen only once.
        if (curHp <= 0 && !isDead)
        {
            // The int range excludes 101, so this gives 0 to 100. Values 61 to 100 drop a potion,
            // 40 of 101 values or about 40%. Even values give experience and odd values give
            // health, so 72 drops experience and 73 drops health.
            int tmpVal = UnityEngine.Random.Range(0, 101);

            if (tmpVal > 60)
            {
                GameObject potion;
                if (tmpVal % 2 == 0)
                {
                    potion = (ObjectManager.instance.getExpPotion());
                }
                else
                {
                    potion = (ObjectManager.instance.getHpPotion());
                }
                potion.transform.position = gameObject.transform.position;
                // The potion pops up with an upward speed of 3.
                potion.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 3);
            }
            // The room manager is told about the kill only if one is assigned.
            if (manager != null) { manager.killEnemyCounter(); }
            isDead = true;
            gameObject.SetActive(false);
        }
    }
}
