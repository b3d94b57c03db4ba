// Stand-in for the engine's own side: the scene's objects, this frame's touches and the frame loop, driven by the host (the example or a test).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // The touches of this frame, set by the host.
        public static Touch[] touches = new Touch[0];

        // One frame: Start once for behaviours on active objects, then Update, then one step of each running coroutine.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.gameObject.activeSelf && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.gameObject.activeSelf)
                {
                    b.Call("Update");
                }
            }
            coroutines.RemoveAll(c => !c.MoveNext());
        }

        // Ends the scene: each behaviour's OnDestroy runs and its objects are gone.
        internal static void EndScene()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                b.Call("OnDestroy");
            }
            objects.Clear();
            coroutines.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }
    }
}
