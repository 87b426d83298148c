// Stand-in for Unity's Time, Input, KeyCode, Cursor, Application and Debug, written from the game's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD;
        internal static double realD;

        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; } = 0.02f;
    }

    public enum KeyCode
    {
        None = 0,
        Tab = 9,
        Escape = 27,
        Space = 32,
        Alpha1 = 49, Alpha2, Alpha3,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F1 = 282,
        Mouse0 = 323, Mouse1
    }

    // Mouse buttons are held as KeyCode.Mouse0 + button, as in Unity.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> last = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(held);
            down.ExceptWith(last);
            last.Clear();
            last.UnionWith(held);
        }

        internal static void Clear()
        {
            held.Clear();
            down.Clear();
            last.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static void Quit()
        {
            // This only raises a flag for the host to read, and the program keeps running, unlike
            // a Unity player build, which quits.
            Host.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print("log: " + (message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture)));
        }
    }
}
