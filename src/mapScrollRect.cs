using UnityEngine;
using UnityEngine.UI;

public class mapScrollRect : MonoBehaviour
{
    public ScrollRect scroll;
    MapCreator map;

    // Update is called once per frame
    void Update()
    {
        // Logs the horizontal scroll position every frame.
        Debug.Log(scroll.horizontalNormalizedPosition);
    }
}
