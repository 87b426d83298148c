/*
 * Boss action selector. switchAct draws one of four attack actions at random and resets the timer
 * and throw counter. Act sends the current action to its handler. Each handler compares throwedCnt
 * with its action's count and draws the next action once that count is reached.
 */
using UnityEngine;

public class BossAI : MonoBehaviour
{
    /// <summary>
    /// Numbering starts at 1 so the drawn int maps directly onto an action; end (5) is never drawn.
    /// </summary>
    private enum action { rush = 1, throwFireball, throwThunder, throwIceArrow, end };

    /// <summary>
    /// Object arrays assigned in the inspector, one for each action type.
    /// </summary>
    public GameObject[] enemyThunder;
    public GameObject[] enemyFireBall;
    public GameObject[] warningArrow;
    public GameObject[] iceArrow;

    /// <summary>
    /// Starts at the default 0, which matches no case in Act, so Act does nothing until switchAct
    /// runs.
    /// </summary>
    private action nowAct;


    private int fireBallNum;
    private int thunderNum;
    private int warningArrowNum;
    private int iceArrowNum;
    /// <summary>
    /// Counts throws in the current action; switchAct sets it back to 0.
    /// </summary>
    private int throwedCnt;

    private Rigidbody2D rb2d;

    private float timer;

    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {

    }

    void switchAct()        // 랜덤으로 바꾸기
    {
        timer = 0;
        throwedCnt = 0;
        // The int overload excludes 5, so each of the four actions can come up.
        nowAct = (action)Random.Range(1, 5);
    }

    void Act()
    {
        switch (nowAct)
        {
            case action.rush:
                Rush();
                break;
            case action.throwFireball:
                throwFireball();
                break;
            case action.throwIceArrow:
                throwIceArrow();
                break;
            case action.throwThunder:
                throwThunder();
                break;
        }
    }
    void throwThunder()
    {
        // Each action ends once throwedCnt reaches its count (Rush has none and uses thunderNum),
        // then a new one is drawn.
        if (throwedCnt == thunderNum)
        {
            switchAct();
            return;
        }
    }

    void Rush()
    {
        if (throwedCnt == thunderNum)
        {
            switchAct();
            return;
        }
    }

    void throwFireball()
    {
        if (throwedCnt == fireBallNum)
        {
            switchAct();
            return;
        }


    }
    void throwIceArrow()
    {
        if (throwedCnt == iceArrowNum)
        {
            switchAct();
            return;
        }
    }

    void Teleport()
    {
        switch (nowAct)
        {

        }
    }

    void teleportFireball()
    {
        // The cycle repeats every three throws; for example, a count of 4 selects case 1.
        switch (throwedCnt % 3)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
        }
    }
}
