using UnityEngine;

/// <summary>
/// Buff effect that stays under the player's feet for three seconds.
/// </summary>
public class Buff : MonoBehaviour
{
    public static float damage = 5f;
    public float timer;
    private float duration = 3f;
    private void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Offset by half the player's height, less 0.05, so it sits just above the bottom edge.
        gameObject.transform.position = Player.instance.transform.position - new Vector3(0, Player.instance.transform.lossyScale.y / 2 - 0.05f);
        if(timer <= duration)
        {
            timer += Time.deltaTime;
        }
        if(timer > duration)
        {
            // Expired objects are deactivated and moved under the "Trash" object, which must exist
            // in the scene.
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }

}
