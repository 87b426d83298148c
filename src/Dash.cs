/*
 * Gives the player dash charges that are spent with the right mouse button. dashCount is a float
 * that refills at one per second up to maxDash. Each dash spends one charge, adds 30 to the
 * velocity for each held WASD key and sets Player.dashing, which locks Player.Moving until
 * dashTimer runs out and the velocity is zeroed. Start places maxDash - 1 divider marks over
 * dashBar, and Update sets the bar's fill.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dash : MonoBehaviour
{
    public Image dashBar;

    List<GameObject> divisionLine = new List<GameObject>();
    public GameObject divisionObj;

    int divisionWidth = 338;

    public float dashTimer;
    public float dashCoolTimer;

    float dashPower = 30;

    public float dashTime = 0.3f;
    public float dashCoolDown = 1;

    public int maxDash = 3;
    public float dashCount = 3;

    Rigidbody2D rb2d;

    void Start()
    {
        rb2d = Player.instance.rb2d;
        for (int i = 0; i < maxDash - 1; i++)
        {
            GameObject go = Instantiate(divisionObj);
            go.transform.SetParent(dashBar.transform);
            divisionLine.Add(go);
        }
        int cnt = 0;
        foreach (GameObject g in divisionLine)
        {
            // This uses integer division: with a width of 338 and maxDash 3, x = -169 + 112 * (cnt
            // + 1), which gives -57 and 55.
            g.transform.localPosition = new Vector2(-divisionWidth / 2 + (divisionWidth / maxDash) * (cnt + 1), 0);
            g.transform.localScale = new Vector3(1f, 1f, 1f);
            cnt++;
        }
    }

    void Update()
    {
        dash();
        // Unity clamps fillAmount to 0..1, so 3 of 3 charges (1 + 1/3) shows as full; at 1.5
        // charges with no cool timer the fill is 0.5 + 0.333 = 0.833.
        dashBar.fillAmount = ((dashCount / maxDash) + ((float)1 / maxDash - dashCoolTimer / (maxDash * dashCoolDown)));
    }

    void dash()
    {
        if (Input.GetMouseButtonDown(1) && dashCount >= 1)
        {
            if (HpManager.instance.stat == HpManager.status.fire)
            {
                HpManager.instance.stat = HpManager.status.idle;
            }
            Player.instance.dashing = true;
            dashCount -= 1;
            dashTimer = dashTime;

            // The keys add up: A with W gives (-30, 30), A with D cancels to 0, and with no key
            // held a charge is still spent.
            if (Input.GetKey(KeyCode.A))
            {
                rb2d.velocity += new Vector2(-dashPower, 0);
                dashCoolTimer = dashCoolDown;
            }
            if (Input.GetKey(KeyCode.D))
            {
                rb2d.velocity += new Vector2(dashPower, 0);
                dashCoolTimer = dashCoolDown;
            }
            if (Input.GetKey(KeyCode.W))
            {
                rb2d.velocity += new Vector2(0, dashPower);
                dashCoolTimer = dashCoolDown;
            }
            if (Input.GetKey(KeyCode.S))
            {
                rb2d.velocity += new Vector2(0, -dashPower);
                dashCoolTimer = dashCoolDown;
            }
        }
        if (dashCount < maxDash)
        {
            // This can overshoot by one frame's time, for example 2.99 + 0.02 = 3.01.
            dashCount += Time.deltaTime; //Allow dashCount++ every seconds
        }
        // For a dash time of 0.3, the dash ends on the first frame after 0.3 s have passed, and
        // zeroing the velocity also stops any fall.
        if (dashTimer < 0 && Player.instance.dashing)
        {
            Player.instance.dashing = false;
            rb2d.velocity = Vector2.zero;
            dashTimer = 0;
        }
        else if (Player.instance.dashing)
        {
            dashTimer -= Time.deltaTime;
        }
    }
}
