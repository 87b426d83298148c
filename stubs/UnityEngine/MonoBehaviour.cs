// Stand-in for Unity's MonoBehaviour and coroutines (Coroutine, WaitForSeconds, WaitForSecondsRealtime), written from the game's calls.
using System.Collections;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
    /// <summary>
    /// Starts coroutines through the engine and stops them by flagging the matching routine done;
    /// unlike Unity's, Coroutine, WaitForSeconds and WaitForSecondsRealtime here derive from no
    /// yield-instruction base class.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool on;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.Find(GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Host.Print("error: Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in Engine.coroutines)
            {
                if (ReferenceEquals(co.owner, this) && co.routine == routine)
                {
                    co.done = true;
                }
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool real;
        internal double until;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }
}
