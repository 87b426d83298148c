/*
 * Grants one stat point when the player overlaps it and then destroys its parent; isDestroyed
 * stops stay callbacks that arrive before the destruction completes from granting the point twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpPotion : MonoBehaviour
{

    private bool isDestroyed;
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            if (!(isDestroyed))
            {
                isDestroyed = true;
                StatusManager.instance.addStatPoint(1);
                SoundManager.instance.PlayObjSound("potionEffect");
                Destroy(gameObject.transform.parent.gameObject);
            }
        }
    }
}
