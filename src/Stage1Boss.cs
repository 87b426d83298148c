/*
 * Boss whose attack patterns are chosen by think and run each frame by act from Update. All
 * attacks reuse one pool of 30 bombs built in Start, each paired with its own explosion and
 * parented under bombRoom, and bombCnt walks this pool as a ring. In moveAndBomb the boss hops
 * toward the player while OnCollisionEnter2D counts its landings. In jumpAndBomb it is pinned at
 * the side throw points and fires aimed bombs, and in meteor bombs rain down over the player. Each
 * pattern ends by calling think again, and a timed drop runs under all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stage1Boss : BossParent
{
    public enum stat { moveAndBomb,jumpAndBomb,meteor,idle };
    public GameObject bombRoom;
    public stat status = stat.idle;
    private Rigidbody2D rb2d;
    public GameObject bomb;
    public GameObject explosion;
    /// <summary>
    /// Parallel pools: Start links bombs[i] to explosions[i], so each slot always uses the same
    /// explosion.
    /// </summary>
    GameObject[] bombs;
    GameObject[] explosions;
    /// <summary>
    /// Pool size. bombCnt wraps modulo this value, so slot 29 is followed by slot 0 and the oldest
    /// bomb is reused.
    /// </summary>
    int bombNum = 30;
    /// <summary>
    /// Number of landings on a Plane before moveAndBomb hands control back to think.
    /// </summary>
    int jumpNum = 6;
    private int bombCnt = 0;
    private int landCnt = 0;
    private float moveSpeed = 5;

    /// <summary>
    /// think and each landing set right and left as opposites; act also uses left to mirror the
    /// sprite.
    /// </summary>
    public bool right = false;
    public bool left = false;
    /// <summary>
    /// Set on each landing hop and cleared once that hop's bombs are laid.
    /// </summary>
    public bool jump = false;
    private IEnumerator myAi;
    /// <summary>
    /// Throw points, given relative to the room. The boss stands at them in jumpAndBomb, and
    /// comparing myPosition with them tells which side it is on.
    /// </summary>
    private Vector3 leftThrowPosition = new Vector3(-23,0,0);
    private Vector3 rightThrowPosition = new Vector3(23,0,0);
    private Vector3 meteorPosition = new Vector3(0, 0, 0);
    private Vector3 myPosition;
    private float meteorTimer = 0;
    private float meteorCooldown = 0.3f;
    private float meteorCnt = 0;
    private float meteorNum = 10;
    private float throwTimer = 0;
    private float throwCooldown = 0.3f;
    private float throwCnt = 0;
    private float throwNum = 5;
    private float bombSpeed = 10;
    private float gridDropTimer = 0;
    private float gridDropCoolDown = 1.5f;
    /// <summary>
    /// 0 during the first volley of jumpAndBomb, and 1 during the second volley from the opposite
    /// side.
    /// </summary>
    int throwedCnt;
    // Start is called before the first frame update
    void Start()
    {
        // bossRoomManager assigns room right after Instantiate and before this Start runs, so
        // setHp can write to its HP text.
        setHp();
        room.bossHpBar.SetActive(false);
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        // The template bomb is hidden; only the pooled copies are used.
        bomb.SetActive(false);
        bombs = new GameObject[bombNum];
        explosions = new GameObject[bombNum];
        bombRoom = Instantiate(new GameObject("bombRoom"));
        for(int i = 0; i < bombNum; i++)
        {
            bombs[i] = Instantiate(bomb);
            bombs[i].transform.SetParent(bombRoom.transform);
            explosions[i] = Instantiate(explosion);
            explosions[i].transform.SetParent(bombRoom.transform);
            // Each bomb's CannonBall gets the explosion from the same slot.
            bombs[i].GetComponent<CannonBall>().exp = explosions[i];
        }
    }

    // Update is called once per frame
    void Update()
    {
        act();
    }
    /// <summary>
    /// Entry point that bossRoomManager starts after the intro: it activates the boss and runs the
    /// first think.
    /// </summary>
    public IEnumerator AI()
    {
        gameObject.SetActive(true);
        StartCoroutine(think());
        yield return null;
    }
    private IEnumerator think()
    {
        // r lies between 0 and 100: below 50 picks moveAndBomb, 50 to 74 picks jumpAndBomb, and
        // the rest picks meteor.
        int r = (int)Random.Range(0f, 100f);
        Debug.Log("Think"+r);
        if (r < 50)
        {
            landCnt = 0;
            jump = false;
            status = stat.moveAndBomb;
            if (Player.instance.transform.position.x > gameObject.transform.position.x)
            {
                right = true;
                left = false;
            }   
            else
            {
                right = false;
                left = true;
            }          
        }
        else if(r < 75)
        {
            // Gravity is turned off so the boss can be held at a throw point; the pattern sets it
            // back to 1 when it ends.
            rb2d.gravityScale = 0;
            status = stat.jumpAndBomb;
            // An even r starts on the left: 62 picks leftThrowPosition and 63 the right one.
            if (r%2==0)
            {
                myPosition = leftThrowPosition;
            }
            else
            {
                myPosition = rightThrowPosition;
            }
            throwCnt = 0;
            throwTimer = 0;
            status = stat.jumpAndBomb;
        }
        else
        {
            status = stat.meteor;
            myPosition = myRoom.transform.position + meteorPosition;
            rb2d.gravityScale = 0;
            Debug.Log("Mid");
        }
        yield return null;
    }

    void act()
    {
        // Runs under every pattern: every 1.5 s a bomb drops at the player's x from 10 above the room.
        gridDropTimer += Time.deltaTime;
        if (gridDropCoolDown<=gridDropTimer)
        {
            gridDropTimer = 0;
            bombs[bombCnt].GetComponent<CannonBall>().activeCannonBall();
            bombs[bombCnt].transform.position = new Vector3(Player.instance.transform.position.x, myRoom.transform.position.y + 10); //플레이어 x, 플랫폼 높이
            bombCnt++;
            bombCnt %= bombNum;
        }
        // Facing follows left only, so the sprite faces right whenever left is false.
        if (left)
        {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        //이동
        switch (status)
        {
            case stat.moveAndBomb:
                if (left)
                {
                    rb2d.velocity = new Vector2(-moveSpeed, rb2d.velocity.y);
                }
                else if (right)
                {
                    rb2d.velocity = new Vector2(+moveSpeed, rb2d.velocity.y);
                }
                // Bombs are laid once vertical speed is near zero after a landing hop, which
                // happens at the top of the hop or back on the ground.
                if (jump && Mathf.Abs(rb2d.velocity.y) <= 0.2f)
                {
                    layBomb();
                    jump = false;
                }
                // After six landings the next pattern is chosen.
                if (landCnt >= jumpNum)
                {
                    landCnt = 0;
                    StartCoroutine(think());
                }
                break;
            case stat.jumpAndBomb:
                {
                    // Taking the remainder by 100 keeps each coordinate within (-100, 100); the
                    // throw points at ±23 are unchanged.
                    myPosition = new Vector2(myPosition.x%100, myPosition.y%100);
                    // localPosition is relative to the room, because bossRoomManager parents the
                    // boss under it.
                    transform.localPosition = myPosition;
                    throwTimer += Time.deltaTime;
                    // One throw every 0.3 s until five bombs have left in this volley.
                    if (throwTimer >= throwCooldown && throwCnt < throwNum)
                    {
                        bombs[bombCnt].SetActive(true);
                        // Hide the explosion linked to this slot in case it is still showing from
                        // an earlier use.
                        bombs[bombCnt].GetComponent<CannonBall>().exp.SetActive(false);
                        Rigidbody2D o = bombs[bombCnt].GetComponent<Rigidbody2D>();
                        throwTimer = 0;
                        // Spawn just inside the throw point: on the left, -23 + (1,-1) gives
                        // (-22,-1) relative to the room, and on the right, 23 - (1,-1) gives
                        // (22,1).
                        bombs[bombCnt].transform.position = myPosition == leftThrowPosition ? myRoom.transform.position + leftThrowPosition + new Vector3(1,-1,0)
                            : myRoom.transform.position + rightThrowPosition - new Vector3(1, -1, 0);
                        // Zero gravity keeps the bomb on a straight line toward where the player
                        // was at launch.
                        o.gravityScale = 0;
                        o.velocity = Player.instance.transform.position - bombs[bombCnt].transform.position;
                        // Normalising and then scaling by bombSpeed makes every thrown bomb move
                        // at 10 units per second whatever the distance; a zero vector is left as
                        // it is.
                        if (o.velocity.magnitude != 0)
                        {
                            float f = o.velocity.magnitude;
                            o.velocity = new Vector2(o.velocity.x / f, o.velocity.y / f);
                            o.velocity = new Vector2(o.velocity.x * bombSpeed, o.velocity.y * bombSpeed);
                        }

                        bombCnt++;
                        bombCnt %= bombNum;
                        throwCnt++;
                    }
                    else if (throwCnt >= throwNum)
                    {
                        throwCnt = 0;
                        throwTimer = 0;
                        if (throwTimer == throwNum && throwTimer<=throwCooldown)
                        {
                            break;
                        }
                        else
                        {
                            // After the first finished volley, jump to the other throw point and
                            // throw five more.
                            if (throwedCnt == 0)
                            {
                                if (myPosition == leftThrowPosition)
                                {
                                    myPosition = rightThrowPosition;
                                }
                                else
                                {
                                    myPosition = leftThrowPosition;
                                }
                                throwedCnt = 1;
                                break;
                            }
                            else 
                            {
                                // After the second volley, reset the side counter, restore gravity
                                // and choose the next pattern.
                                throwedCnt = 0;
                                status = stat.idle;
                                rb2d.gravityScale = 1;
                                StartCoroutine(think());
                            }
                        }
                    }
                    break;
                }
            case stat.meteor:
                // The boss is held at the room centre every frame while the meteors fall.
                transform.position = myRoom.transform.position;
                meteorTimer += Time.deltaTime;
                if (meteorTimer >= meteorCooldown)
                {
                    // Each meteor starts 10 units above the room's height at the player's current
                    // x, with no initial speed and gravity 3.
                    bombs[bombCnt].transform.position = new Vector3(Player.instance.transform.position.x,myRoom.transform.position.y)+new Vector3(0,10);
                    bombs[bombCnt].GetComponent<Rigidbody2D>().gravityScale = 3;
                    bombs[bombCnt].GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    bombs[bombCnt].SetActive(true);
                    meteorCnt++;
                    bombCnt++;
                    bombCnt %= bombNum;
                    meteorTimer = 0;
                }
                // Ten meteors end the pattern.
                if (meteorNum <= meteorCnt)
                {
                    status = stat.idle;
                    meteorCnt = 0;
                    rb2d.gravityScale = 1;
                    StartCoroutine(think());
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Angle from the boss to the player in degrees, less 90, which turns a sprite's up axis toward
    /// the player.
    /// </summary>
    private float GetDegree()
    {
        return Mathf.Atan2(Player.instance.transform.position.y - transform.position.y, Player.instance.transform.position.x - transform.position.x) * Mathf.Rad2Deg - 90;
    }

    private  void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log(collision.gameObject.name);
        // During moveAndBomb, each touch of a Plane counts as a landing, re-aims at the player and
        // starts a small upward hop.
        if (status == stat.moveAndBomb && collision.transform.tag == "Plane")
        {
            //Plane이랑 부딛힐 때
            landCnt++;
            if (Player.instance.transform.position.x > gameObject.transform.position.x)
            {
                right = true;
                left = false;
            }
            else
            {
                right = false;
                left = true;
            }
            // An upward speed of 3 plus a tiny force; setting jump makes act lay bombs once this
            // hop's vertical speed falls near zero.
            rb2d.velocity = new Vector2(rb2d.velocity.x, 3);
            rb2d.AddForce(new Vector2(0f, 0.05f));
            jump = true;
         
        }
    }
    /// <summary>
    /// Drops three pooled bombs in a fan from the boss's position.
    /// </summary>
    private void layBomb()
    {
        // Horizontal speed rises by 8 per bomb, giving velocities of (-5,5), (3,5) and (11,5),
        // each with gravity 3.
        Vector3 startVelocity = new Vector3(-5, 5);
        for(int i = 0; i < 3; i++)
        {
            bombs[bombCnt].SetActive(true);
            Rigidbody2D r = bombs[bombCnt].GetComponent<Rigidbody2D>();
            bombs[bombCnt].transform.position = transform.position;
            r.velocity = startVelocity;
            bombs[bombCnt].GetComponent<Rigidbody2D>().gravityScale = 3;
            bombCnt++;
            bombCnt %= bombNum;
            startVelocity += Vector3.right * 8;
        }
         
    }

    protected override void setHp()
    {
        // Boss HP is fixed at 500 and shown as 500 / 500 in the room's text.
        curHp = maxHp = 500;
        room.bossHpText.text = ((int)curHp).ToString() + " / " + ((int)maxHp).ToString();
    }
}
