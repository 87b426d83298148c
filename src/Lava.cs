using UnityEngine;

public class Lava : MonoBehaviour
{
    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Ignores non-players. Any running colour transition on HpManager is stopped before the fire
    /// status is set, so the two don't overlap.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.GetComponent<Player>() == null)
        {
            return;
        }
        if(HpManager.instance.colorTrans != null)
        {
            HpManager.instance.StopCoroutine(HpManager.instance.colorTrans);
        }
        Debug.Log("HOT!");
        HpManager.instance.stat = HpManager.status.fire;

    }
}
