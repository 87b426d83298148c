using UnityEngine;

public class CusorVisible : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shows the cursor when this object starts, since UnActiveObject hides it.
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
