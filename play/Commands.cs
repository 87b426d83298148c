/*
 * Runs one text command per call against the running scene. Run splits the line into words, takes
 * a trailing integer as a repeat count, and dispatches to simulated input, frame stepping, or
 * inspecting and changing scene objects by name. Held input is set through Host, kept for the
 * frames Frames advances, then released. The static frame counter is shared by all commands and
 * only grows, so printed frames are totals since start. Run returns false once the session should
 * end, and its caller stops reading then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static class Commands
{
    static int frame;

    public static bool Run(string line)
    {
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            // A blank line does nothing, but it still reports a quit requested during earlier
            // frames.
            return !Host.QuitRequested;
        }
        // Any command with more than one word whose last word parses as an integer gets that
        // integer as n, otherwise n is 1: "key Space 3" gives 3 and "key Space" gives 1. An n of 0
        // or less runs no frames.
        int n = w.Length > 1 && int.TryParse(w[w.Length - 1], out int v) ? v : 1;
        switch (w[0])
        {
            case "key":
                List<KeyCode> keys = new List<KeyCode>();
                foreach (string name in w.Length > 1 ? w[1].Split('+') : new string[0])
                {
                    // Enum.TryParse also accepts numeric strings, so IsDefined rejects numbers
                    // that name no KeyCode.
                    if (Enum.TryParse(name, true, out KeyCode key) && Enum.IsDefined(typeof(KeyCode), key))
                    {
                        keys.Add(key);
                    }
                }
                // With no key word the loop ran over an empty array and Count is 0, so w[1] is
                // never read. Otherwise a count below the number of '+' parts means some name
                // failed, and the whole command is refused rather than pressing only some of the
                // keys.
                if (keys.Count == 0 || keys.Count < w[1].Split('+').Length)
                {
                    Host.Print("? key K[+K...] [n] (KeyCode names, Mouse0/Mouse1 for buttons)");
                    break;
                }
                // All keys go down before the frames and up after them, so "LeftShift+A 2" holds
                // both for two frames. With n of 0 they are pressed and released with no frame
                // between.
                keys.ForEach(k => Host.SetKey(k, true));
                Frames(n, "key " + string.Join("+", keys) + " x" + n);
                keys.ForEach(k => Host.SetKey(k, false));
                break;
            case "click":
            case "rclick":
                int button = w[0] == "click" ? 0 : 1;
                Host.SetMouseButton(button, true);
                Frames(n, w[0] + " x" + n);
                Host.SetMouseButton(button, false);
                break;
            case "wait":
                Frames(n, "wait " + n);
                break;
            case "mouse":
                Mouse(w);
                break;
            case "call":
                Call(w);
                break;
            case "set":
                Set(w);
                break;
            case "show":
                Show();
                break;
            case "find":
                Find(w);
                break;
            case "quit":
                return false;
            default:
                Host.Print("? " + w[0] + " (key, click, rclick, mouse, wait, call, set, show, find, quit)");
                break;
        }
        return !Host.QuitRequested;
    }

    static void Frames(int n, string what)
    {
        // Stops early once a quit is requested, so the printed frame can fall short of the old
        // count plus n.
        for (int i = 0; i < n && !Host.QuitRequested; i++)
        {
            Host.Frame();
            frame++;
        }
        Host.Print(what + " -> frame " + frame);
    }

    static float Num(string s)
    {
        // Invariant culture reads "1.5" the same in every locale, and unparseable text becomes 0
        // instead of an error.
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
    }

    static void Mouse(string[] w)
    {
        Camera cam = Camera.main;
        if (w.Length < 3 || cam == null)
        {
            Host.Print("? mouse X Y (needs a camera)");
            return;
        }
        float x = Num(w[1]), y = Num(w[2]);
        Vector3 c = cam.transform.position;
        // The camera position maps to pixel (960, 540), and one orthographicSize of world height
        // spans 540 pixels. With the camera at (0, 0) and size 5, k is 108, so world (1, 2)
        // becomes pixel (1068, 756).
        float k = 540f / cam.orthographicSize;
        Host.SetMousePosition(new Vector3(960f + (x - c.x) * k, 540f + (y - c.y) * k, 0));
        Host.Print("mouse " + x + " " + y);
    }

    static void Call(string[] w)
    {
        // GameObject.Find returns only active objects. With fewer than three words no lookup is
        // made.
        GameObject g = w.Length > 2 ? GameObject.Find(w[1]) : null;
        if (g == null)
        {
            Host.Print("? call: no active object " + (w.Length > 1 ? w[1] : ""));
            return;
        }
        foreach (Component c in g.GetComponents<Component>())
        {
            // Takes the first public instance method, inherited ones included, in GetComponents
            // order, whose name matches and which has either no parameter or one int, float or
            // string parameter with an argument word given.
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != w[2] || ps.Length > 1 || (ps.Length == 1 && w.Length < 4))
                {
                    continue;
                }
                object[] args = new object[ps.Length];
                if (ps.Length == 1)
                {
                    Type t = ps[0].ParameterType;
                    if (t == typeof(int))
                    {
                        // The argument goes through Num and is truncated, so "2.7" passes 2 and
                        // text that is not a number passes 0.
                        args[0] = (int)Num(w[3]);
                    }
                    else if (t == typeof(float))
                    {
                        args[0] = Num(w[3]);
                    }
                    else if (t == typeof(string))
                    {
                        args[0] = w[3];
                    }
                    else
                    {
                        continue;
                    }
                }
                // An exception from the method is printed, and "called" still follows it.
                try
                {
                    m.Invoke(c, args);
                }
                catch (TargetInvocationException e)
                {
                    Host.Print("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
                Host.Print("called " + w[1] + "." + w[2]);
                return;
            }
        }
        Host.Print("? call: " + w[1] + " has no public " + w[2]);
    }

    static void Set(string[] w)
    {
        GameObject g = w.Length > 2 ? GameObject.Find(w[1]) : null;
        Slider s = g != null ? g.GetComponent<Slider>() : null;
        if (s == null)
        {
            Host.Print("? set: no active slider " + (w.Length > 1 ? w[1] : ""));
            return;
        }
        // The printed value is read back from the slider rather than taken from the parsed number.
        // Text that is not a number sets 0.
        s.value = Num(w[2]);
        Host.Print("set " + w[1] + " " + s.value);
    }

    static void Show()
    {
        Host.Print("scene " + Host.SceneName);
        foreach (GameObject g in Host.AllObjects())
        {
            if (!g.activeInHierarchy)
            {
                continue;
            }
            Text t = g.GetComponent<Text>();
            if (t != null)
            {
                // Newlines are escaped so each entry stays on one output line.
                Host.Print("  text " + g.name + ": " + (t.text ?? "").Replace("\n", "\\n"));
            }
            Image img = g.GetComponent<Image>();
            if (img != null)
            {
                Host.Print("  image " + g.name + ": " + img.fillAmount);
            }
            if (g.GetComponent<Rigidbody2D>() != null)
            {
                Host.Print("  body " + g.name + ": " + g.transform.position);
            }
        }
        Camera cam = Camera.main;
        Host.Print("  camera " + (cam != null ? cam.transform.position.ToString() + " size " + cam.orthographicSize : "none"));
        Host.Print("  cursor " + (Cursor.visible ? "visible" : "hidden") + ", timeScale " + Time.timeScale);
    }

    static void Find(string[] w)
    {
        foreach (GameObject g in Host.AllObjects())
        {
            // Both sides get a leading "/" so names match whole path segments: "Canvas/Portal"
            // matches "Room/Canvas/Portal", but "Portal" does not match "MyPortal". Only the first
            // match is printed.
            if (w.Length < 2 || !("/" + PathOf(g.transform)).EndsWith("/" + w[1]))
            {
                continue;
            }
            Host.Print(g.name + " at " + g.transform.position + " activeSelf " + g.activeSelf + " activeInHierarchy " + g.activeInHierarchy + " tag " + g.tag);
            foreach (Component c in g.GetComponents<Component>())
            {
                StringBuilder sb = new StringBuilder("  " + c.GetType().Name);
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    sb.Append(" " + f.Name + "=" + Value(f.GetValue(c)));
                }
                Host.Print(sb.ToString());
            }
            return;
        }
        Host.Print("? find: no object " + (w.Length > 1 ? w[1] : ""));
    }

    // NAME or a path such as 14/Canvas/Portal, as GameObject.Find takes.
    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static string Value(object v)
    {
        if (v is UnityEngine.Object o)
        {
            // Unity's bool conversion is false for destroyed objects as well as null, so those
            // print "null" instead of throwing when name is read.
            return o ? o.name : "null";
        }
        if (v is Vector2 v2)
        {
            return ((Vector3)v2).ToString();
        }
        if (v is Color k)
        {
            return "RGBA(" + k.r + ", " + k.g + ", " + k.b + ", " + k.a + ")";
        }
        if (v is string s)
        {
            return "\"" + s.Replace("\n", "\\n") + "\"";
        }
        // Arrays and lists show only their element count.
        if (v is ICollection c)
        {
            return "[" + c.Count + "]";
        }
        return v == null ? "null" : v.ToString();
    }
}
