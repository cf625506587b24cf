// A plain stand-in for the Unity engine, which is not on these machines: only what the game's scripts
// and the host use. Objects, components, input held for one frame, a box ray cast and the frame loop
// (Engine.Frame); no rendering, no rigid bodies.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 right => new Vector3(1, 0, 0);
    /// <summary>
    /// Plain numbers, where Unity prints a fixed count of decimals.
    /// </summary>
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        float half = angle * MathF.PI / 360, s = MathF.Sin(half) / MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
}

public struct Ray { public Vector3 origin, direction; }

public struct RaycastHit { public Collider collider; }

public enum KeyCode { None, Escape }

public class GameObject
{
    public string name;
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();
    bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    // Finds inactive objects too, so that the host can show them.
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Renderer renderer => gameObject.GetComponent<Renderer>();
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    public Transform parent;
    public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Renderer : Component { public bool enabled = true; }

public class Collider : Component { }

public class Camera : Component
{
    /// <summary>
    /// Any active object's first camera; Unity instead wants the MainCamera tag.
    /// </summary>
    public static Camera main => Engine.live.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

    // The camera looks along +z: a screen point (x, y) is the world point (x, y).
    public Ray ScreenPointToRay(Vector3 point) =>
        new Ray { origin = new Vector3(point.x, point.y, transform.position.z), direction = new Vector3(0, 0, 1) };
}

public static class Physics
{
    // Hits the nearest active object with a Collider whose box (position ± localScale / 2) the ray goes through.
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        hit = new RaycastHit { collider = Engine.live.Select(o => o.GetComponent<Collider>()).Where(c => c != null)
            .OrderBy(c => c.transform.position.z).FirstOrDefault(c =>
            {
                Vector3 p = c.transform.position, s = c.transform.localScale;
                return Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.y - p.y) <= s.y / 2 && p.z + s.z / 2 >= ray.origin.z;
            }) };
        return hit.collider != null;
    }
}

// Set by the host for one frame.
public static class Input
{
    public static Vector3 mousePosition;
    public static bool mouseButtonUp;
    public static KeyCode keyUp;
    /// <summary>
    /// Only button 0 reports a release here; Unity also reports 1 and 2.
    /// </summary>
    public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
    public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == keyUp;
}

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime => Engine.step * timeScale;
}

public static class Application
{
    public static string loadedLevelName;
    public static bool isLoadingLevel;

    // Recorded here; the host drops the scene and builds the named one after the frame.
    public static void LoadLevel(string name)
    {
        loadedLevelName = name;
        isLoadingLevel = true;
    }
}

public static class Engine
{
    public static float step = 0.02f;
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static IEnumerable<GameObject> live => objects.Where(o => o.activeInHierarchy);

    // One frame: Start once on each new behaviour, then Update on each behaviour of an active object.
    public static void Frame()
    {
        var behaviours = live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (var b in behaviours.Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy)) b.Call("Update");
        Input.mouseButtonUp = false;
        Input.keyUp = KeyCode.None;
    }
}
