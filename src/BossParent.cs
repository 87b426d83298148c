/*
 * Abstract boss base with health, an HP bar and a death sequence. Subclasses supply setHp.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BossParent : MonoBehaviour
{
    public float curHp;
    public float maxHp;
    public bossRoomManager room;
    public Room myRoom;

    private bool isDead;


    public Image hpBar;
    public Text hpText;

    protected abstract void setHp();

    public void getDamage(float val)
    {
        Debug.Log("BossAttack");
        curHp -= val;
        // The clamp keeps the bar and text from going negative. For example, maxHp 100, curHp 30
        // and 50 damage give "0 / 100" and trigger death.
        if (curHp < 0) curHp = 0;
        hpBar.fillAmount = curHp / maxHp;
        hpText.text = curHp + " / " + maxHp;

        if (curHp <= 0)
        {
            // On death, this hides the room's boss bar and the boss itself and opens the portal to
            // the next scene.
            room.bossHpBar.SetActive(false);
            this.gameObject.SetActive(false);
            isDead = true;
            room.nextScenePortal.SetActive(true);

        }
    }
}
