// Stand-in for the Unity engine: a plain replacement written for this project so that the game's
// scripts build and run without Unity. It holds only the members the scripts call; Host.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's core types for the game's scripts: objects that compare equal to null once
    /// destroyed, game objects holding component lists, transforms, coroutine handles, vector
    /// maths, time, input and saved ints. New game objects and components are registered with Host,
    /// and several visible effects are reported through Host.Show.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) Host.DestroyObject(gameObject, true);
            else if (obj is Component component) Host.DestroyComponent(component);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the name, tag, layer and the given pose carry over; unlike Unity, which copies
            // every component and child, the clone has just its Transform.
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.SetPositionAndRotation(position, rotation);
            Host.Show(copy.name + " appears at " + position);
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.components.Find(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
        }

        // A destroyed object equals null, as in the engine.
        static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj.destroyed;
        public static implicit operator bool(Object obj) => !IsNull(obj);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj && this == obj;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Show(name + (value ? " on" : " off"));
            if (value) Host.Wake();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Host.components.Add(c);
            Host.Wake();
            return c;
        }

        public bool CompareTag(string value) => tag == value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.stopped = true;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
        internal bool stopped;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        /// <summary>
        /// World position is stored on its own, so setting or moving a parent never moves the
        /// children, unlike Unity, where a child follows its parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, rotation);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public override string ToString() => string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Yaw about y, then pitch about x, so that forward turns to the given direction.
        internal static Quaternion LookRotation(Vector3 forward, Quaternion unchanged)
        {
            if (forward.magnitude < 1e-6f) return unchanged;
            double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = -Math.Asin(forward.y / forward.magnitude) / 2;
            double sy = Math.Sin(yaw), cy = Math.Cos(yaw), sp = Math.Sin(pitch), cp = Math.Cos(pitch);
            return new Quaternion((float)(cy * sp), (float)(sy * cp), (float)(-sy * sp), (float)(cy * cp));
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            // Adds the whole motion with no collision or slope handling, unlike Unity's
            // CharacterController, which stops against colliders.
            if (enabled) transform.position += motion;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool applyRootMotion { get; set; }

        public void Play(string stateName) => Host.Show(name + " plays " + stateName);
        public void SetBool(string key, bool value) => bools[key] = value;
        public bool GetBool(string key) => bools.TryGetValue(key, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        /// <summary>
        /// volumeScale and the source's volume are ignored here; Unity scales the clip's loudness
        /// by both.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Host.Show("sound " + clip?.name);
    }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class Renderer : Component
    {
        /// <summary>
        /// Returns the stored material as is, whereas Unity's Renderer.material gives an instance
        /// copied on first access.
        /// </summary>
        public Material material { get; set; }
    }

    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; internal set; }

        public static float timeScale
        {
            get => scale;
            set
            {
                if (scale != value) Host.Show("time scale " + value);
                scale = value;
            }
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Host.Show("open URL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Show("log: " + message);
        public static void LogError(object message) => Host.Show("error: " + message);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
