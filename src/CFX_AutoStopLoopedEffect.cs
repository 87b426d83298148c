/*
 * Stops a looping effect effectDuration seconds after each enable. It also disables any
 * CFX_Demo_Translate on the object so the object stops moving.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;
    float d;



    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // The d > 0 guard makes the stop run only once per enable.
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                // true also stops child particle systems.
                GetComponent<ParticleSystem>().Stop(true);
                CFX_Demo_Translate demoTr = gameObject.GetComponent<CFX_Demo_Translate>();
                if (demoTr != null)
                    demoTr.enabled = false;
            }
        }
    }
}
