// Stand-in for the Unity engine (UnityEngine): a plain stand-in that lets the game's scripts run, not
// the engine. It holds the members that the scripts call, and the host's side (Host, Input.SetKey,
// SceneManager.Register) with which example/ and the tests build scenes, run frames and report
// contacts. There is no rendering, sound or physics solver: a body moves by its velocity, and the
// host says which objects touch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        // A copy of the object and of its components, put in the scene; its behaviours start anew.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        // Gone at the end of the frame, or t seconds later.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject gameObject) Host.destroys.Add((gameObject, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            AddComponent<Transform>();
            foreach (var type in components) AddComponent(type);
            Host.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Host.timers.Add((this, Time.time + time, methodName));
        public bool IsInvoking(string methodName) => Host.timers.Any(t => t.owner == this && methodName.Equals(t.work));
        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && methodName.Equals(t.work));

        // Runs to its first yield at once, as the engine does; it ends with its object.
        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        // A child keeps its place beside its parent, so it follows the parent's moves.
        public Transform parent
        {
            get => parentTransform;
            set { var at = position; parentTransform = value; position = at; }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right => new Vector2(1f, 0f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static Vector2 operator /(Vector2 v, float d) => new Vector2(v.x / d, v.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down => new Vector3(0f, -1f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator /(Vector3 v, float d) => new Vector3(v.x / d, v.y / d, v.z / d);
    }

    // Holds the Euler angles only: nothing here turns a vector.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;

        // One physics step of 0.02 s on a body of mass 1.
        public void AddForce(Vector2 force) => velocity += force * 0.02f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 1000;
    }

    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => pressed.Contains(name);

        // The host's side: holds or lets go of a key; a key held anew counts as pressed for one frame.
        public static void SetKey(string name, bool down)
        {
            if (down && held.Add(name)) pressed.Add(name);
            if (!down) held.Remove(name);
        }

        internal static void EndFrame() => pressed.Clear();
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
    }

    // The host's side: what the engine does between the scripts' calls.
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, float due, object work)> timers = new List<(MonoBehaviour, float, object)>();
        internal static readonly List<(GameObject gameObject, float due)> destroys = new List<(GameObject, float)>();

        // An object that stays out of the scene, for Instantiate to copy.
        public static GameObject Prefab(string name, params Type[] components)
        {
            var prefab = new GameObject(name, components);
            Remove(prefab);
            return prefab;
        }

        // One frame of the given length: bodies move, behaviours start and update, due invokes and
        // coroutines run (tweens are behaviours too), due destroys and a scene load take place.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (var body in Live<Rigidbody2D>())
            {
                body.velocity *= 1f - body.drag * seconds;
                body.transform.position += (Vector3)(body.velocity * seconds);
            }
            foreach (var behaviour in Live<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Live<MonoBehaviour>()) Send(behaviour, "Update");
            foreach (var timer in timers.Where(t => t.due <= Time.time).ToList())
            {
                if (!timers.Remove(timer) || !timer.owner.gameObject.inScene) continue;
                if (timer.work is string method) Send(timer.owner, method);
                else Resume(timer.owner, (IEnumerator)timer.work);
            }
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.gameObject);
            }
            Input.EndFrame();
            SceneManagement.SceneManager.EndFrame();
        }

        // A contact as the engine reports it: triggers when either collider is one, else a collision.
        public static void Contact(GameObject a, GameObject b)
        {
            Collider2D first = a.GetComponent<Collider2D>(), second = b.GetComponent<Collider2D>();
            if (first == null || second == null || !first.enabled || !second.enabled) return;
            bool trigger = first.isTrigger || second.isTrigger;
            foreach (var (self, other) in new[] { (first, second), (second, first) })
            {
                foreach (var behaviour in self.gameObject.GetComponents<MonoBehaviour>())
                {
                    if (trigger) Send(behaviour, "OnTriggerEnter2D", other);
                    else Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                }
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
                timers.Add((owner, Time.time + wait, routine));
            }
        }

        // Takes the object and its children out of the scene.
        internal static void Remove(GameObject gameObject)
        {
            foreach (var child in scene.Where(g => g.transform.parent?.gameObject == gameObject).ToList()) Remove(child);
            scene.Remove(gameObject);
            gameObject.inScene = false;
        }

        private static List<T> Live<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        private static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = new Color(1f, 1f, 1f);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string active, loading;

        // The host's side: the code that builds the scene of that name.
        public static void Register(string name, Action build) => builders[name] = build;

        // The scene's objects go and the new scene is built at the end of the frame.
        public static void LoadScene(string name) => loading = name;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void EndFrame()
        {
            if (loading == null) return;
            foreach (var gameObject in Host.scene) gameObject.inScene = false;
            Host.scene.Clear();
            active = loading;
            loading = null;
            builders[active]();
        }
    }
}
