// Stand-in for the Unity engine: what src/ and the start call, in a plain level and frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero, one = new(1, 1, 1), up = new(0, 1, 0), down = new(0, -1, 0), right = new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// Unlike Unity, t is not clamped to 0..1.
    /// </summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * t;
}

public record struct Vector2(float x, float y);
public struct Quaternion { public static Quaternion identity; }
public struct Bounds { public Vector3 size; }
public static class Time { public static float time, deltaTime; }
public static class Input { public static Vector3 acceleration; }
public static class Screen { public static int sleepTimeout; }
public static class SleepTimeout { public const int NeverSleep = -1; }
public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();
    /// <summary>
    /// Values live only in memory, unlike Unity's PlayerPrefs, which persist between runs.
    /// </summary>
    public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public class Object
{
    /// <summary>
    /// Unlike Unity, the copy is active even if the original is not, and the rotation argument is
    /// ignored.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        var copy = new GameObject { tag = source.tag };
        foreach (var c in source.components.Skip(1))
            copy.Add((Component)c.MemberwiseClone());
        copy.transform.position = position;
        return copy;
    }

    /// <summary>
    /// Unity destroys at frame end; here a GameObject goes at once and a component is not removed.
    /// </summary>
    public static void Destroy(Object obj) => Application.objects.Remove(obj as GameObject);
    public static T[] FindObjectsOfType<T>() => Application.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject() { transform = AddComponent<Transform>(); Application.objects.Add(this); }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => Add(new T());
    internal T Add<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component { public Vector3 position, eulerAngles; public Quaternion rotation; }

public class Collider : Component
{
    public Vector3 size = Vector3.one;
    internal bool Overlaps(Collider o) => Math.Abs(transform.position.x - o.transform.position.x) * 2 < size.x + o.size.x && Math.Abs(transform.position.y - o.transform.position.y) * 2 < size.y + o.size.y;
}

/// <summary>
/// Unity's physics would move and spin the body; here velocity and torque are only stored.
/// </summary>
public class Rigidbody : Component { public Vector3 velocity, angularVelocity; public void AddTorque(Vector3 torque) => angularVelocity += torque; }

public class Material
{
    public Vector2 mainTextureScale, mainTextureOffset;
    public void SetTextureScale(string name, Vector2 value) => mainTextureScale = value;
    public void SetTextureOffset(string name, Vector2 value) => mainTextureOffset = value;
}

public class TrailRenderer : Component
{
    public Material material = new();
    float? start;
    public Bounds bounds => new() { size = new(0, (start ??= transform.position.y) - transform.position.y, 0) };
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Application.invokes.Add((this, methodName, Time.time + time, repeatRate));
}

public static class Application
{
    public static List<Action> levels = new();
    public static int loadedLevel;
    internal static List<GameObject> objects = new();
    internal static List<(MonoBehaviour behaviour, string method, float time, float repeatRate)> invokes = new();
    static HashSet<(Collider, Collider)> touching = new();

    public static void LoadLevel(int index)
    {
        objects.Clear();
        invokes.Clear();
        loadedLevel = index;
        levels[index]();
        Send("Awake");
        Send("Start");
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Send("Update");
        var colliders = Object.FindObjectsOfType<Collider>();
        // Unlike Unity, any two overlapping active colliders fire OnTriggerEnter, with no
        // isTrigger or Rigidbody needed, and only x and y are compared.
        foreach (var a in colliders)
            foreach (var b in colliders)
                if (a == b || !a.Overlaps(b))
                    touching.Remove((a, b));
                else if (touching.Add((a, b)))
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>())
                        Call(m, "OnTriggerEnter", b);
        Send("LateUpdate");
        foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            if (invokes.Remove(i))
            {
                if (i.repeatRate > 0)
                    invokes.Add((i.behaviour, i.method, i.time + i.repeatRate, i.repeatRate));
                Call(i.behaviour, i.method);
            }
    }

    static void Send(string method) => Array.ForEach(Object.FindObjectsOfType<MonoBehaviour>(), b => { if (b.enabled) Call(b, method); });
    static void Call(MonoBehaviour b, string method, params object[] args) => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
}
