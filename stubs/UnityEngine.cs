// Stand-in for the Unity engine (UnityEngine): only the members the scripts call. The host loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Audio { }
namespace UnityEngine.EventSystems { }

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        // Like the engine, a new object belongs to the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // A RectTransform added takes the place of the Transform, as on a UI object.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Calls the script's own Start, Update or OnDestroy, if it has one.
        internal void Call(string method)
        {
            var info = GetType().GetMethod(method, Own);
            if (info != null)
            {
                ((Action)Delegate.CreateDelegate(typeof(Action), this, info))();
            }
        }

        // Runs the named method up to its first yield now; the rest steps once a frame.
        public void StartCoroutine(string methodName)
        {
            var info = GetType().GetMethod(methodName, Own);
            IEnumerator routine = (IEnumerator)info.Invoke(this, null);
            if (routine.MoveNext())
            {
                Engine.coroutines.Add(routine);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Width is sizeDelta.x whatever the anchors in this stub; in Unity that holds only when
        /// both anchors sit at the same point.
        /// </summary>
        public Rect rect => new Rect { width = sizeDelta.x };
    }

    public struct Rect
    {
        public float width;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    // Saved state, kept in memory: a missing key reads 0 or "".
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
        /// <summary>
        /// Writes nothing in this stub; Unity's Save writes the prefs to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// This stub has only two phases; Unity's TouchPhase also has Stationary, Ended and Canceled.
    /// </summary>
    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Length;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    // A screen point maps one pixel to one world unit on x/y; the ray goes along +z.
    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class Camera : Component
    {
        /// <summary>
        /// Any camera on an active object counts in this stub; Unity's Camera.main returns the
        /// first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public static class Physics
    {
        // Hits the nearest active object ahead of the ray whose box holds the ray's x/y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            BoxCollider hit = Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<BoxCollider>())
                .Where(b => b != null && b.transform.position.z >= ray.origin.z
                    && Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2
                    && Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2)
                .OrderBy(b => b.transform.position.z).FirstOrDefault();
            hitInfo = new RaycastHit { transform = hit?.transform };
            return hit != null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine("Debug.Log: " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds nothing more in this stub; in Unity, adding a
        /// script with this attribute also adds the named component if it is missing.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
