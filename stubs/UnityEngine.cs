// A plain stand-in for the Unity engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
        public override string ToString() => System.FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public TouchPhase phase; }
    public static class Input { public static Vector3 acceleration; public static Touch[] touches; }
    /// <summary>
    /// Stays 0.02 every frame here, unlike Unity, where it is the measured frame time.
    /// </summary>
    public static class Time { public static float deltaTime = 0.02f; }

    public class GameObject
    {
        List<Component> components = new();
        public Transform transform;
        public string tag;
        public bool activeSelf = true;
        public GameObject() => transform = AddComponent<Transform>();
        public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string t) => tag == t;
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// A message no component handles is silently dropped here; Unity's SendMessage logs an
        /// error by default.
        /// </summary>
        public void SendMessage(string name, object value = null)
        {
            foreach (Component c in components)
                c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }
    public class AudioSource : Component { public int plays; public void Play() => plays++; }

    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new();
        public Vector3 position, eulerAngles;
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
        /// <summary>
        /// Only appends to the new parent; Unity also detaches the child from its old parent.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
    }
}

namespace UnityEngine.UI
{
    public class Text { public string text; }
}
