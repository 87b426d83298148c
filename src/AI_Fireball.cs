using UnityEngine;

public class AI_Fireball : MonoBehaviour
{
    float CoolDown = 1f;
    float timer;
    public GameObject fireball;
    AI ai;
    // Start is called before the first frame update
    void Start()
    {
        ai = GetComponent<AI>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer >= CoolDown)
        {
            timer = 0;
            // Opposite-signed x scales mean the two face opposite ways; fire only then and while
            // tracing, at most once per second.
            if (Player.instance.transform.localScale.x * transform.localScale.x < 0 && ai.tracing)
            {
                GameObject tmp = Instantiate(fireball);
                tmp.transform.position = this.transform.position;
            }
        }
        
    }
}
