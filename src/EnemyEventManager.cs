using UnityEngine;

/// <summary>
/// Empty component; it holds no state and handles no events.
/// </summary>
public class EnemyEventManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
