// Stand-in for Unity's plain components (Camera, AudioClip, AudioSource, Animator, SpriteRenderer, ParticleSystem) and Physics.gravity, written from the game's calls.
using System;
using UnityStandIn;

namespace UnityEngine
{
    // Orthographic over a 1920x1080 screen.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.All())
                {
                    Camera c = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (c != null && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float k = orthographicSize / 540f;
            return new Vector3(c.x + (position.x - 960f) * k, c.y + (position.y - 540f) * k, position.z + c.z);
        }
    }

    public sealed class AudioClip : Object
    {
        AudioClip()
        {
        }

        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    // Plays for its clip's length of unscaled game time, or until Pause when looping.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        [NonSerialized] bool playing;
        [NonSerialized] double end;

        public bool isPlaying
        {
            get { return playing && (loop || Time.realD < end - 1e-6); }
        }

        public void Play()
        {
            playing = true;
            end = Time.realD + (clip != null ? clip.length : 0f);
            if (clip != null)
            {
                Host.Print("sound: " + clip.name);
            }
        }

        public void Pause()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Host.Print("sound: " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger { get; private set; }

        /// <summary>
        /// Only records the name; no animator states or clips run, unlike Unity's Animator.
        /// </summary>
        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        public void Rebind()
        {
            lastTrigger = null;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public bool flipX;
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] bool stopped;

        /// <summary>
        /// Goes false at once after Stop and ignores withChildren, whereas Unity's IsAlive stays
        /// true until the emitted particles have died out.
        /// </summary>
        public bool IsAlive(bool withChildren = true)
        {
            return !stopped;
        }

        public void Stop(bool withChildren = true)
        {
            stopped = true;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
    }
}
