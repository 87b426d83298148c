/*
 * The singleton player body: on every frame Moving sets the horizontal velocity from A and D, and
 * Jump spends the jump counter on Space or W. Other components write into it: CheckJump refills
 * jump, Dash sets dashing, StatusManager raises movePower, jumpPower and the HP values, and
 * HpManager reads curHp and maxHp.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    public GameObject statCanvas;

    public static Player instance;

    public Rigidbody2D rb2d;

    private Animator ani;

    public SpriteRenderer sprite;

    /// <summary>
    /// Jumps left before landing; 2 allows one extra jump in the air.
    /// </summary>
    public int jump = 2;

    private StatusManager stat;

    float moveX = 0;

    public int maxHp = 100;
    public int curHp = 100;

    public float jumpPower = 15;
    public float movePower = 5;

    public GameObject mainCam;

    public bool dashing = false;
    public bool jumping = false;

    public Dash dash;
    public Gluttony gluttony;

    void Awake()
    {
        instance = this;
        rb2d = GetComponent<Rigidbody2D>();
        ani = GetComponent<Animator>();
        dash = GetComponent<Dash>();
        sprite = GetComponent<SpriteRenderer>();
    }

    void Start()
    {
        stat = StatusManager.instance;
    }

    void Update()
    {
        if (instance == null)
        {
            instance = this;
        }

        this.Moving();
        this.Jump();
    }

    void Moving()
    {
        // While the player is dashing or invincible, input is ignored so that the dash burst or
        // knockback velocity is not overwritten.
        bool canMove = dashing != true && !(HpManager.instance.stat == HpManager.status.invincible);

        // This is true when both keys or neither are held, which stops horizontal motion but keeps
        // the vertical velocity.
        if (Input.GetKey(KeyCode.A) == Input.GetKey(KeyCode.D) && canMove)
        {
            if (!gluttony.isPlaying)
                ani.SetTrigger("Idle");
            rb2d.velocity = new Vector2(0, rb2d.velocity.y);
        }
        else if (Input.GetKey(KeyCode.A) && canMove)
        {
            rb2d.velocity = new Vector2(-this.movePower, rb2d.velocity.y);
            if (!gluttony.isPlaying)
                this.ani.SetTrigger("walk");
            if (!sprite.flipX)
                sprite.flipX = true;
        }
        else if (Input.GetKey(KeyCode.D) && canMove)
        {
            rb2d.velocity = new Vector2(this.movePower, rb2d.velocity.y);
            if (!gluttony.isPlaying)
                this.ani.SetTrigger("walk");
            if (sprite.flipX)
                sprite.flipX = false;
        }
    }

    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (jump > 0)
            {
                rb2d.velocity = new Vector2(rb2d.velocity.x, jumpPower);
                jumping = true;
                jump--;
            }
        }
        // W jumps the same way as Space, so pressing both in one frame spends two jumps.
        if (Input.GetKeyDown(KeyCode.W))
        {
            if (jump > 0)
            {
                rb2d.velocity = new Vector2(rb2d.velocity.x, jumpPower);
                jumping = true;
                jump--;
            }
        }
    }
}
