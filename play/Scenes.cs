using System.Collections.Generic;
using UnityEngine;
using UnityStandIn;

public static partial class Scenes
{
    static GameObject player;
    static GameObject statWindow;
    static List<GameObject> skillPickups;

    public static void Register()
    {
    }

    static GameObject Obj(string name, GameObject parent, float x, float y)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
        }
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component
    {
        return g.AddComponent<T>();
    }

    static BoxCollider2D Box(GameObject g, float w, float h, bool trigger)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    static Rigidbody2D Body(GameObject g, float gravity)
    {
        Rigidbody2D body = g.AddComponent<Rigidbody2D>();
        body.gravityScale = gravity;
        return body;
    }

    static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }
}
