// A plain stand-in for the Unity engine: only what src/ and the host call, with no physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 zero => new Vector2(0, 0);
    public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
}
public record struct Vector3(float x, float y, float z);
public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion identity => new Quaternion(0, 0, 0, 1);
}
public enum KeyCode { LeftArrow, RightArrow, UpArrow, Space }
public static class Time
{
    /// <summary>
    /// This is a fixed step, unlike Unity, where deltaTime follows the real frame time.
    /// </summary>
    public static float deltaTime => 0.02f;
}
public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}
public static class Input
{
    internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
}

public class Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    // Copies value-type public fields: speed, not the recording.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Component from in original.components.Skip(1))
        {
            Component to = copy.Add(from.GetType());
            foreach (FieldInfo field in from.GetType().GetFields().Where(f => f.FieldType.IsValueType))
            {
                field.SetValue(to, field.GetValue(from));
            }
        }
        copy.SendMessage("Awake");
        return copy;
    }
    /// <summary>
    /// The object is removed at once, unlike Unity, which destroys it at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => scene.Remove(obj);
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => scene.SelectMany(o => o.components.OfType<T>()).ToArray();
}
public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class MonoBehaviour : Component { }
public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public void Translate(Vector3 t) => position = new Vector3(position.x + t.x, position.y + t.y, position.z + t.z);
}
public class Rigidbody2D : Component
{
    /// <summary>
    /// Nothing integrates this velocity, so it never moves the transform, unlike a Unity
    /// Rigidbody2D.
    /// </summary>
    public Vector2 velocity;
}
public class Collision2D
{
    public Transform transform;
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    // A prefab is an asset: it stays out of the scene.
    public GameObject(bool asset = false)
    {
        transform = (Transform)Add(typeof(Transform));
        if (!asset)
        {
            scene.Add(this);
        }
    }
    /// <summary>
    /// No Awake is called here, unlike Unity's AddComponent; in this stub only Instantiate sends
    /// Awake.
    /// </summary>
    public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
    internal Component Add(System.Type type)
    {
        Component component = (Component)System.Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SendMessage(string name, object value = null)
    {
        foreach (Component component in components)
        {
            MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A missing receiver is skipped silently, unlike Unity's default SendMessage, which
            // logs an error.
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

// Not Unity's: the frame loop that the host drives.
public static class Engine
{
    public static void NewScene()
    {
        Object.scene.Clear();
        Input.held.Clear();
    }
    public static void StartAll()
    {
        foreach (GameObject obj in Object.scene.ToList())
        {
            obj.SendMessage("Start");
        }
    }
    // One frame with the given keys held: FixedUpdate, then Update.
    public static void Frame(IEnumerable<KeyCode> keys)
    {
        Input.before = Input.held;
        Input.held = keys.ToHashSet();
        foreach (string name in new[] { "FixedUpdate", "Update" })
        {
            foreach (GameObject obj in Object.scene.ToList())
            {
                obj.SendMessage(name);
            }
        }
    }
}
