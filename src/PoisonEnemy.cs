/*
 * Slow, magical enemy that chooses a horizontal direction every frame and faces the way it moves.
 */
using UnityEngine;

public class PoisonEnemy : Enemy
{
    // Start is called before the first frame update
    void Start()
    {
        Build();
    }

    // Update is called once per frame
    void Update()
    {
        Act();
    }

    protected override void Act()
    {
        // While isTracing is false it walks toward the player's side. While isTracing is true it
        // picks left or right at random each frame, since Random.Range(0, 2) returns 0 or 1.
        if (isTracing == false)
        {
            if (transform.position.x < Player.instance.transform.position.x)
                dirX = 1;           
            else
                dirX = -1;            
        }
        else
        {
            dirX = Random.Range(0, 2) % 2 == 0 ? 1 : -1;            
        }
        rb2d.velocity = new Vector3(dirX * speed, rb2d.velocity.y);
        // Sets the sprite's facing to the sign of the horizontal velocity, which is ±2 here.
        transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * (rb2d.velocity.x / Mathf.Abs(rb2d.velocity.x)), transform.localScale.y, transform.localScale.z);
    }

    protected override void setSpeed()
    {
        speed = 2;
    }

    protected override void setType()
    {
        type = EnemyType.magical;
    }

    protected override void setDamage()
    {
        damage = 5;
    }
}
