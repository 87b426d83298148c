/*
 * Heals the player by 10 when they overlap it, capped at maxHp by HpPlus, then destroys its
 * parent; at full health the potion is left in place, and isDestroyed blocks a second heal.
 */
using UnityEngine;

public class HpPotion : MonoBehaviour
{
    private bool isDestroyed;
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            if (!isDestroyed)
            {
                if (Player.instance.curHp < Player.instance.maxHp)
                {
                    isDestroyed = true;
                    HpManager.instance.HpPlus(10);
                    SoundManager.instance.PlayObjSound("potionEffect");
                    Destroy(gameObject.transform.parent.gameObject);
                }
            }
        }
    }
}
