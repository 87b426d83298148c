/*
 * Holds the player's status effect and turns each hit into a health change, an update of the bar
 * and text, a sprite flash and, at zero health, the GameOver scene. Update calls dotDamage, which
 * deals 5 damage per second while the status is anything other than idle. A hit that does not find
 * the status set to fire starts beInvincible, which holds the status at invincible for 0.5 s of
 * real time, so that later hits and knockback are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HpManager : MonoBehaviour
{
    public enum status
    {
        fire,
        poision,
        idle,
        stun,
        invincible
    }

    public Image img;

    private float damageClock = 1f;

    private float invincibleTime = 0.5f;

    public status stat = status.idle;

    public static HpManager instance;

    public Text text;

    int colorAlphaCnt = 0;

    private float damageTimer = 0f;
    private float invincibleTimer = 0f;

    public IEnumerator invincible;
    public IEnumerator colorTrans;
    IEnumerator damagedImageAlpha()
    {
        
        if(Player.instance.sprite.color.a > 1f) {
            Player.instance.sprite.color -= new Color(0f, 0f, 0f, Player.instance.sprite.color.a - 1);
        }
        // Steps 0 to 4 lower the alpha by 0.15 and steps 5 to 9 raise it back, 0.05 s of real time
        // apart, so one flash takes 0.5 s and goes 1 to 0.25 and back to 1.
        if (colorAlphaCnt < 5)
        {
            
            Player.instance.sprite.color -= new Color(0f, 0f, 0f, 0.15f);
        }
        else
        {
            Player.instance.sprite.color += new Color(0f, 0f, 0f, 0.15f);
        }
        Debug.Log(Player.instance.sprite.color.a);
        colorAlphaCnt++;
        yield return new WaitForSecondsRealtime(0.05f);
        if (colorAlphaCnt < 10)
        {
            // Each step starts a fresh coroutine instead of looping, with colorAlphaCnt as the
            // step counter they share.
            colorTrans = damagedImageAlpha();
            StartCoroutine(colorTrans);
        }
        else
        {
            colorAlphaCnt = 0;
            StopCoroutine(colorTrans);
        }

    }

    public IEnumerator beInvincible()
    {
        status before = stat;
        stat = status.invincible;
        yield return new WaitForSecondsRealtime(invincibleTime);
        // Gives back the status the hit found, unless another was set meanwhile (lava's fire).
        if (stat == status.invincible)
        {
            stat = before;
        }
        yield return null;
    }
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        text = GameObject.Find("HpText").GetComponent<Text>();
        text.text = Player.instance.curHp + " / " + Player.instance.maxHp;
    }

    void Update()
    {
        dotDamage();
    }

    public void dotDamage()
    {
        // Every non-idle status ticks, invincible included; a tick that lands while invincible is
        // dropped by GetDamage but still resets the timer.
        if (stat != status.idle)
        {
            damageTimer += Time.deltaTime;
            if (damageTimer >= damageClock)
            {
                GetDamage(5);
                damageTimer = 0f;
            }
        }
    }

    public void AdjustHpBar()
    {
        if (img == null)
        {
            Debug.Log("img");
        }
        if (Player.instance == null)
        {
            Debug.Log("inst");
        }
        // The float cast avoids integer division: 50 / 100 would give 0, while the cast gives 0.5.
        img.fillAmount = (float)Player.instance.curHp / Player.instance.maxHp;
        text.text = Player.instance.curHp + " / " + Player.instance.maxHp;
    }

    public void HpPlus(int val)
    {
        Player.instance.curHp += val;
        if (Player.instance.curHp > Player.instance.maxHp)
        {
            Player.instance.curHp = Player.instance.maxHp;
        }
        AdjustHpBar();
    }

    public void GetDamage(int val)
    {
        if (stat == status.invincible)
        {
            return;
        }
        // A burning player gets no invincibility, so every fire tick and every hit lands; any
        // other hit restarts the 0.5 s window.
        if (stat != status.fire)
        {
            if (invincible != null)
            {
                StopCoroutine(invincible);
            }
            invincible = beInvincible();
            StartCoroutine(invincible);
        }
        Player.instance.curHp -= val;
        SoundManager.instance.PlayUISound("Damaged");
        if (Player.instance.curHp < 0)
        {
            Player.instance.curHp = 0;
        }
        AdjustHpBar();
        // colorAlphaCnt is not reset here, so a new flash resumes at the interrupted step and the
        // down and up steps stay balanced.
        if(colorTrans != null) {
            StopCoroutine(colorTrans);
        }
        colorTrans = damagedImageAlpha();
        StartCoroutine(colorTrans);
        if (Player.instance.curHp == 0)
        {
            Cursor.visible = true;
            SceneManager.LoadScene("GameOver");
        }
      
    }

    public void pushed(Vector3 enemy)
    {
        if (stat != status.invincible)
        {

            Debug.Log("!@#");

            Vector2 plus = new Vector2(0, 0);

            // An enemy to the right pushes the player left, and at equal x the push goes right;
            // both directions add 7 upward.
            if (enemy.x > Player.instance.transform.position.x)
            {
                plus = new Vector2(-15, 7);
            }
            else
            {
                plus = new Vector2(15, 7);
            }

            Player.instance.rb2d.velocity += plus;
        }
    }
}
