/*
 * Follows an assigned enemy for 0.3 seconds, then deals damage once through
 * StatusManager.SetDamage and retires itself by deactivating and moving under the Trash object.
 */
using UnityEngine;

public class Explosion_Player : MonoBehaviour
{
    public static float damage = 10;
    public Enemy enemy;
    private float timer = 0.3f;

    private void Start()
    {
        transform.position = enemy.transform.position;
    }

    private void Update()
    {
        timer -= Time.deltaTime;
        if(timer <= 0)
        {
            enemy.GetDamage(StatusManager.instance.SetDamage(damage));
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
        transform.position = enemy.transform.position;
    }
}
