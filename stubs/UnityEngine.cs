// Stand-in for the Unity engine, not rebuilt: only the members that the game's scripts call, so that they run
// on .NET. Engine.RunFrame is the host's loop; a scene's objects are built by the caller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null check in this stub; Unity also treats a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        public static T FindObjectOfType<T>() =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Showing an object here only runs pending Awakes. Unity would also call OnEnable when
        /// showing and OnDisable when hiding, which this stub never does.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) components.ToList().ForEach(Engine.Awake);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal bool live => gameObject.activeSelf && enabled;
        public static void print(object message) => Console.WriteLine(message);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Engine.time + time, this, methodName));
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    // The host's loop: the loaded scene's objects, and what the engine does each frame.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(float time, MonoBehaviour script, string method)> invokes = new();
        internal static float time;

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour script && !script.awoken)
            {
                script.awoken = true;
                script.Call("Awake");
            }
        }

        // Advances time and runs one frame: Start where due, Update, then the Invokes due.
        public static void RunFrame(float deltaTime)
        {
            time += deltaTime;
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => s.live && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(s => s.live)) script.Call("Update");
            foreach (var due in invokes.Where(i => i.time <= time).ToList())
            {
                invokes.Remove(due);
                due.script.Call(due.method);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red => new Color { r = 1, a = 1 };
    }

    public class Material
    {
        public Color color;
    }

    public class Animator : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Behaviour
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        // How far along the unit direction the ray enters: NaN when it passes by, below 0 when it starts inside.
        internal float Distance(Vector3 origin, Vector3 direction)
        {
            // Uses only the transform's position and the radius. Unlike Unity, it applies no
            // collider centre offset and no transform scale.
            Vector3 toCentre = transform.position - origin;
            float along = Vector3.Dot(toCentre, direction);
            return along - MathF.Sqrt(radius * radius - Vector3.Dot(toCentre, toCentre) + along * along);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest enabled collider on an active object whose layer is in layerMask.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = ~0)
        {
            direction = direction * (1 / MathF.Sqrt(Vector3.Dot(direction, direction)));
            var nearest = (from o in Engine.objects
                           where o.activeSelf && (layerMask & (1 << o.layer)) != 0
                           from collider in o.components.OfType<SphereCollider>()
                           let distance = collider.Distance(origin, direction)
                           where collider.enabled && distance >= 0 && distance <= maxDistance
                           orderby distance
                           select (collider, distance)).FirstOrDefault();
            hit = nearest.collider ? new RaycastHit { collider = nearest.collider, point = origin + direction * nearest.distance } : default;
            return hit.collider;
        }
    }

    public struct LayerMask
    {
        /// <summary>
        /// Layer names come from ProjectSettings/TagManager.asset beside the program, read on first
        /// use. Unity does not read this file at run time.
        /// </summary>
        static readonly string[] layers = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
            .SkipWhile(line => line != "  layers:").Skip(1).TakeWhile(line => line.StartsWith("  -")).Select(line => line[3..].Trim()).ToArray();

        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new();
        /// <summary>
        /// Values live only in memory for this process, unlike Unity, which keeps them between
        /// runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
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
        static Scene active;
        public static Scene GetActiveScene() => active;
        // Drops the objects of the scene that it leaves; the new scene's are built by the caller.
        public static void LoadScene(string sceneName)
        {
            // The switch takes effect at once, whereas Unity completes LoadScene in the next
            // frame.
            Engine.objects.Clear();
            Engine.invokes.Clear();
            active = new Scene { name = sceneName };
        }
    }
}
