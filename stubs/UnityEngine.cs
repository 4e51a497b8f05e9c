// A plain stand-in for the Unity engine: only what src/ calls and the host (Program.cs) needs.
// It draws nothing, and bodies do not move: no gravity and no push-apart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class CreateAssetMenuAttribute : Attribute { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Vector2
    {
        public static Vector2 zero => default;
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Only a null reference is false here, whereas in Unity a destroyed object also counts as
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        // Copies the object and its components, fields as they are, but references to the
        // original's components point at their copies.
        public static T Instantiate<T>(T original) where T : Component
        {
            GameObject source = original.gameObject;
            GameObject copy = new GameObject(source.name);
            copy.components.Clear();
            Dictionary<Component, Component> copies = source.components.ToDictionary(c => c, c => (Component)c.MemberwiseClone());
            foreach (Component c in copies.Values)
            {
                c.gameObject = copy;
                foreach (FieldInfo f in c.GetType().GetFields(Engine.All))
                {
                    if (f.GetValue(c) is Component r && copies.TryGetValue(r, out Component rc)) f.SetValue(c, rc);
                }
                copy.components.Add(c);
            }
            copy.SetActive(source.activeSelf);
            return (T)copies[original];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            SetActive(activeSelf);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Awake runs once for each script, when it first sits on an active object.
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) return;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().Where(m => !m.woken).ToList())
            {
                m.woken = true;
                Engine.Call(m, "Awake");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        // Positions are world positions and no parent is scaled: the parent is not kept.
        public Vector3 lossyScale => localScale;
        public void SetParent(Transform parent) { }
    }

    public class MonoBehaviour : Component
    {
        internal bool woken, started;
        internal IEnumerator routine;
        internal float due;

        // Runs the routine to its first yield; one running routine per script.
        public void StartCoroutine(IEnumerator routine)
        {
            this.routine = routine;
            Resume();
        }

        internal void Resume()
        {
            if (routine.MoveNext()) due = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            else routine = null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    // The sound device's stand-in: it prints what it would play.
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
        public void Stop() => Console.WriteLine("sound: music stops");
    }

    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        public Vector2 velocity;
        public float angularVelocity;
    }

    public class Collision2D
    {
        public Transform transform;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            using var stream = typeof(Resources).Assembly.GetManifestResourceStream(path);
            return stream == null ? null : JsonSerializer.Deserialize<T>(stream, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonDown, button, buttonUp;
        /// <summary>
        /// The button index is ignored here, whereas Unity reads the given mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int index) => buttonDown;
        public static bool GetMouseButton(int index) => button;
        public static bool GetMouseButtonUp(int index) => buttonUp;
    }

    // The host's side of the engine: the time, the scene's objects, and the frame loop.
    public static class Engine
    {
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static float time;
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            foreach (MonoBehaviour m in Scripts().Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            foreach (MonoBehaviour m in Scripts()) Call(m, "Update");
            foreach (MonoBehaviour m in Scripts().Where(m => m.routine != null && time >= m.due)) m.Resume();
            List<GameObject> bodies = objects.Where(o => o.activeSelf && o.GetComponent<Rigidbody2D>() is { simulated: true }).ToList();
            foreach (GameObject a in bodies)
            {
                foreach (GameObject b in bodies)
                {
                    if (a == b || !a.activeSelf || !b.activeSelf) continue;
                    Vector3 p = a.transform.position, q = b.transform.position;
                    // Unlike Unity, no collider is needed: two active simulated bodies touch when
                    // their centres lie within half the sum of their x scales. With scales 1 and
                    // 0.5, centres 0.7 apart touch and 0.8 apart do not.
                    float reach = (a.transform.localScale.x + b.transform.localScale.x) / 2;
                    if ((p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y) > reach * reach) continue;
                    foreach (Component c in a.components.ToList()) Call(c, "OnCollisionStay2D", new Collision2D { transform = b.transform });
                }
            }
        }

        private static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Call(Component c, string method, params object[] args)
        {
            c.GetType().GetMethod(method, All)?.Invoke(c, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public ClickEvent onClick = new ClickEvent();

        public class ClickEvent
        {
            private Action listeners;
            public void AddListener(Action listener) => listeners += listener;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] builds;
        /// <summary>
        /// The load happens at once, whereas Unity completes it in the next frame, and old objects
        /// leave the list without OnDestroy being called.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            Engine.objects.Clear();
            builds[buildIndex]();
        }
    }
}
