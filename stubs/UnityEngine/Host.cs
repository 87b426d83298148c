// The host's entry points into the Unity stand-in (not Unity API): scenes, frames, input and output.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandIn
{
    public static class Host
    {
        public static Action<string> Print = Console.WriteLine;

        public static bool QuitRequested { get; internal set; }

        public static string SceneName { get; private set; }

        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        public static void Reset()
        {
            Engine.Clear(true);
            Time.timeScale = 1f;
            Time.deltaTime = 0.02f;
            Time.timeD = 0;
            Time.realD = 0;
            Input.Clear();
            Cursor.visible = true;
            UnityEngine.Random.InitState(0);
            QuitRequested = false;
            SceneName = null;
        }

        // Builds with no Awake; then Awake+OnEnable for every active object.
        public static void LoadScene(string name)
        {
            if (!Engine.Known(name))
            {
                return;
            }
            Engine.Clear(false);
            SceneName = name;
            Print("scene: " + name);
            Engine.building = true;
            try
            {
                Engine.scenes[name]();
            }
            finally
            {
                Engine.building = false;
            }
            foreach (GameObject go in Engine.roots.ToArray())
            {
                Engine.Sync(go);
            }
        }

        public static void Frame()
        {
            Engine.Frame();
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                Input.held.Add(key);
            }
            else
            {
                Input.held.Remove(key);
            }
        }

        public static void SetMouseButton(int button, bool held)
        {
            SetKey(KeyCode.Mouse0 + button, held);
        }

        public static void SetMousePosition(Vector3 screen)
        {
            Input.mousePosition = screen;
        }

        public static IEnumerable<GameObject> AllObjects()
        {
            return Engine.All();
        }
    }
}
