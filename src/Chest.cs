/*
 * Gives out one random item when the player presses E inside its trigger, then fades out and
 * destroys its parent object. The exist flag links the two: OnTriggerStay2D clears it after
 * spawning the item, which blocks any further items and starts the fade in Update.
 */
using UnityEngine;
using UnityEngine.UI;
public class Chest : MonoBehaviour
{

    private bool exist = true;

    public SpriteRenderer img;

    public GameObject[] item;

    void Update()
    {
        if (!exist)
        {
            // Alpha drops by 0.1 per frame, so a fully opaque chest vanishes after about ten
            // frames.
            img.color = new Color(img.color.r, img.color.g, img.color.b, (img.color.a-0.1f));
            if (img.color.a <= 0)
            {
                Destroy(gameObject.transform.parent.gameObject);
            }
        }

        if (this.transform.position.y < -1000)
        {
            this.transform.position = new Vector3(this.transform.position.x, 0);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKey(KeyCode.E) && exist)
        {
            SoundManager.instance.PlayObjSound("Chest");
            // item needs at least one prefab, and each prefab needs a Rigidbody2D for the upward
            // launch of 5.
            GameObject item_instantiate = Instantiate(item[Random.Range(0, item.Length)]);
            item_instantiate.transform.position = gameObject.transform.position;
            
            item_instantiate.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 5f);
            exist = false;
        }
    }

    public bool getExist()
    {
        return this.exist;
    }
}
