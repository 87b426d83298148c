/*
 * Deletes or deactivates a particle effect once it has finished. Each enable starts a poll every
 * half second that checks the system and its children.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;


    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        ParticleSystem ps = this.GetComponent<ParticleSystem>();

        while (true && ps != null)
        {
            yield return new WaitForSeconds(0.5f);
            // Passing true to IsAlive includes child systems, so the object stays until every
            // nested effect ends.
            if (!ps.IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    // Deactivation keeps the object for reuse; the other branch destroys it.
                    this.gameObject.SetActive(false);

                    break;
                }
                else
                {
                    GameObject.Destroy(this.gameObject);
                    break;
                }
            }
        }
    }
}
