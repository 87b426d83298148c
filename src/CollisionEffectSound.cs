/*
 * Plays the attached AudioSource on the first collision with an object not named "Player"; every
 * later collision stays silent.
 */
using UnityEngine;

public class CollisionEffectSound : MonoBehaviour
{
    AudioSource sound;
    bool once_;

    void Start()
    {
        sound = GetComponent<AudioSource>();
        once_ = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.name!="Player" && !once_)
        {
            sound.Play();
            once_ = true;
        }
    }
}
