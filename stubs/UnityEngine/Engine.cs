// Stand-in for Unity's player loop (lifecycle messages, coroutines, Instantiate, Destroy, scene loads), written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
    internal static class Engine
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static string pendingScene;

        internal static List<GameObject> All()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in roots)
            {
                Collect(go.transform, list);
            }
            return list;
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform child in t.children)
            {
                Collect(child, list);
            }
        }

        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = Array.Find(t.GetMethods(Declared), m => m.Name == name && m.GetParameters().Length <= 1);
            }
            methods[(type, name)] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        internal static void Report(Exception e)
        {
            Host.Print("error: " + e.GetType().Name + ": " + e.Message);
        }

        internal static void Sync(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    SyncBehaviour(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Sync(child.gameObject);
            }
        }

        // Awake on first activation, then OnEnable/OnDisable as the behaviour starts or stops running.
        internal static void SyncBehaviour(MonoBehaviour mb)
        {
            if (building || mb.destroyed)
            {
                return;
            }
            if (!mb.awoken && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            bool active = mb.gameObject.activeInHierarchy;
            if (active && mb.isEnabled && !mb.on)
            {
                mb.on = true;
                Call(mb, "OnEnable");
            }
            else if (mb.on && (!active || !mb.isEnabled))
            {
                mb.on = false;
                Call(mb, "OnDisable");
            }
            if (!active)
            {
                StopAll(mb);
            }
        }

        static void StopAll(MonoBehaviour mb)
        {
            foreach (Coroutine co in coroutines)
            {
                co.done |= ReferenceEquals(co.owner, mb);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Host.Print("error: Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            object y;
            try
            {
                co.done = !co.routine.MoveNext();
                y = co.routine.Current;
            }
            catch (Exception e)
            {
                Report(e);
                co.done = true;
                return;
            }
            co.real = y is WaitForSecondsRealtime;
            co.until = y is WaitForSeconds w ? Time.timeD + w.seconds : y is WaitForSecondsRealtime r ? Time.realD + r.seconds : 0;
        }

        // Anything else yielded (null) waits one frame.
        static bool Ready(Coroutine co)
        {
            return (co.real ? Time.realD : Time.timeD) >= co.until - 1e-6;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in All())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb && mb.on)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        static void Starts()
        {
            foreach (MonoBehaviour mb in Running())
            {
                if (mb.on && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        static void Phase(string name)
        {
            foreach (MonoBehaviour mb in Running())
            {
                if (mb.on && mb.started)
                {
                    Call(mb, name);
                }
            }
        }

        internal static void Frame()
        {
            Coroutine[] waiting = coroutines.ToArray();
            // Each frame advances game time by exactly 0.02 × timeScale and real time by 0.02. So
            // deltaTime never changes between frames, whereas Unity measures how long each frame
            // actually took.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.timeD += 0.02 * Time.timeScale;
            Time.realD += 0.02;
            Input.BeginFrame();
            // FixedUpdate and the physics step run exactly once per frame here. Unity may run them
            // zero, one or several times in a frame to keep pace with its fixed timestep.
            if (Time.timeScale > 0f)
            {
                Starts();
                Phase("FixedUpdate");
                PhysicsWorld.Step(Time.deltaTime);
            }
            Starts();
            Phase("Update");
            foreach (Coroutine co in waiting)
            {
                if (!co.done && Ready(co))
                {
                    Step(co);
                }
            }
            coroutines.RemoveAll(co => co.done);
            Phase("LateUpdate");
            foreach (Object obj in doomed.ToArray())
            {
                doomed.Remove(obj);
                Kill(obj, false);
            }
            // Loads run one at a time: one held back by allowSceneActivation holds up those after it.
            if (loads.Count > 0)
            {
                AsyncOperation op = loads[0];
                if (op.progress < 0.9f)
                {
                    // Load progress rises by a fixed 0.3 per frame: 0.3, then 0.6, then 0.9
                    // (clamped) on the third frame. A load allowed to activate therefore switches
                    // scene on the fourth frame. In Unity the pace depends on what the scene
                    // holds.
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                }
                else if (op.allowSceneActivation)
                {
                    loads.RemoveAt(0);
                    pendingScene = op.scene;
                }
            }
            if (pendingScene != null)
            {
                Host.LoadScene(pendingScene);
            }
        }

        internal static bool Known(string scene)
        {
            if (scene != null && scenes.ContainsKey(scene))
            {
                return true;
            }
            Host.Print("error: Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
            return false;
        }

        static void Kill(Object obj, bool quiet)
        {
            // Destroying a Transform is silently ignored here, whereas Unity refuses it and logs
            // an error.
            if (obj.destroyed || obj is Transform)
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go.transform, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        End(c, quiet);
                    }
                }
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                }
                if (go.transform.parentT is null)
                {
                    roots.Remove(go);
                }
                else
                {
                    go.transform.parentT.children.Remove(go.transform);
                }
                return;
            }
            End(obj, quiet);
            obj.destroyed = true;
            if (obj is Component comp)
            {
                comp.gameObject.components.Remove(comp);
            }
        }

        static void End(Object obj, bool quiet)
        {
            if (obj is MonoBehaviour mb)
            {
                StopAll(mb);
                if (mb.on && !quiet)
                {
                    Call(mb, "OnDisable");
                }
                if (mb.awoken && !quiet)
                {
                    Call(mb, "OnDestroy");
                }
                mb.on = false;
            }
        }

        internal static void Clear(bool quiet)
        {
            foreach (GameObject go in roots.ToArray())
            {
                Kill(go, quiet);
            }
            roots.Clear();
            coroutines.Clear();
            doomed.Clear();
            loads.Clear();
            pendingScene = null;
            PhysicsWorld.Reset();
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(src, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    Copy(c, (Component)pair.Value, map);
                }
            }
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = src.transform.position;
            copy.transform.localRotation = src.transform.rotation;
            roots.Add(copy);
            Sync(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false) { tag = src.tag, self = src.self };
            Transform t = go.transform;
            Transform s = src.transform;
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            map[src] = go;
            map[s] = t;
            foreach (Component c in src.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    go.Attach(n);
                    map[c] = n;
                }
            }
            foreach (Transform child in s.children)
            {
                Transform ct = Clone(child.gameObject, map).transform;
                ct.parentT = t;
                t.children.Add(ct);
            }
            return go;
        }

        // Serialized state: a script's public or [SerializeField] fields, an engine component's fields.
        static void Copy(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool script = from is MonoBehaviour;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    // Any value-type field is copied here, while Unity copies only serializable
                    // structs. Fields holding a [Serializable] class, which Unity deep-copies,
                    // keep whatever the clone's constructor gave them.
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serialized(f.FieldType)
                        && (!script || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
            if (script)
            {
                ((Behaviour)to).isEnabled = ((Behaviour)from).isEnabled;
            }
        }

        static bool Serialized(Type t)
        {
            if (t.IsArray)
            {
                t = t.GetElementType();
            }
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                t = t.GetGenericArguments()[0];
            }
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o)
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            if (v is Array a)
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++)
                {
                    n.SetValue(Remap(a.GetValue(i), map), i);
                }
                return n;
            }
            if (v is IList list)
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list)
                {
                    n.Add(Remap(e, map));
                }
                return n;
            }
            return v;
        }
    }
}
