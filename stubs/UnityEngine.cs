// A plain stand-in for the Unity engine, not the engine: no rendering, no physics simulation (nothing moves by its velocity).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum ForceMode { Impulse }
public enum KeyCode { LeftShift, Space, LeftControl }
/// <summary>
/// Returns an empty default value here; Unity's identity is the no-rotation quaternion (0, 0, 0,
/// 1).
/// </summary>
public struct Quaternion { public static Quaternion identity => default; }
public struct Bounds { public Vector3 extents; }
public struct ContactPoint { public Vector3 normal; }
public struct LayerMask { public int value; }
public class ScriptableObject : Object { }
public class Texture2D : Object { }
public class CapsuleCollider : Collider { }
public class Collision { public GameObject gameObject; public ContactPoint[] contacts; }
public static class Mathf { public static float Sin(float f) => MathF.Sin(f); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Time { public static float deltaTime, time, timeScale = 1, realtimeSinceStartup; }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 down => -up;
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    /// <summary>
    /// A zero vector gives NaN components here; Unity returns the zero vector when a vector is too
    /// small to normalize.
    /// </summary>
    public Vector3 normalized => this * (1 / Distance(this, default));
    public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
    public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<KeyCode> held = new(), pressed = new();
    /// <summary>
    /// An unknown axis reads as 0 here; Unity throws an ArgumentException for an axis that is not
    /// set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public class Object
{
    public static T FindObjectOfType<T>() => Engine.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// Copies only the tag and the position, ignoring rotation; Unity clones every component and
    /// child of the original.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag };
        copy.transform.position = position;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    internal readonly List<Component> components = new();
    public GameObject() => Engine.scene.Add(this);
    public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string value) => tag == value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }
    /// <summary>
    /// A method that no component has is skipped silently here; Unity's default options log an
    /// error when nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value) => components.ToList().ForEach(c => c.Call(methodName, value));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string value) => gameObject.CompareTag(value);
    internal void Call(string name, params object[] args) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1), eulerAngles;
    float yaw => eulerAngles.y * MathF.PI / 180;
    /// <summary>
    /// Built from the yaw alone; Unity's forward and right also follow pitch and roll.
    /// </summary>
    public Vector3 forward => new Vector3(MathF.Sin(yaw), 0, MathF.Cos(yaw));
    public Vector3 right => new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw));
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

// A box: centre at the object's position, size its scale.
public class Collider : Component
{
    public Bounds bounds => new Bounds { extents = transform.localScale * 0.5f };
    internal bool Holds(Vector3 point)
    {
        Vector3 offset = point - transform.position, extents = bounds.extents;
        return Math.Abs(offset.x) <= extents.x && Math.Abs(offset.y) <= extents.y && Math.Abs(offset.z) <= extents.z;
    }
}

public class Rigidbody : Component
{
    public Vector3 linearVelocity;
    public void AddForce(Vector3 force, ForceMode mode) => linearVelocity += force;
}

public static class Physics
{
    // Looks for the box of a collider on a layer in the mask at a hundred points along the ray.
    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, LayerMask layerMask) => Enumerable.Range(0, 101).Any(i => Engine.scene.Any(g =>
        g.activeSelf && (layerMask.value >> g.layer & 1) == 1 && g.GetComponent<Collider>()?.Holds(origin + direction * (maxDistance * i / 100)) == true));
}

public class WaitForSecondsRealtime { internal float until; public WaitForSecondsRealtime(float time) => until = Time.realtimeSinceStartup + time; }

public class MonoBehaviour : Component
{
    internal bool started;
    internal readonly List<IEnumerator> routines = new();
    public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
}

public static class Engine
{
    public static readonly List<GameObject> scene = new();

    public static void Step(float seconds)
    {
        Time.time += Time.deltaTime = seconds * Time.timeScale;
        Time.realtimeSinceStartup += seconds;
        foreach (var behaviour in scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
        {
            if (!behaviour.gameObject.activeSelf || !scene.Contains(behaviour.gameObject)) continue;
            if (!behaviour.started) behaviour.Call("Start");
            behaviour.started = true;
            behaviour.Call("Update");
            behaviour.routines.RemoveAll(routine => !(routine.Current is WaitForSecondsRealtime wait && Time.realtimeSinceStartup < wait.until) && !routine.MoveNext());
        }
        Input.pressed.Clear();
    }
}
