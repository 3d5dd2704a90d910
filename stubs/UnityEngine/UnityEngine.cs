// A plain stand-in for Unity: the members that src/Assets calls, and Engine to run frames for the host.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 up = new(0, 1);

    public Vector2 normalized => this * (1 / MathF.Sqrt(x * x + y * y));
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public record struct Vector3(float x, float y, float z)
{
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public enum ForceMode2D { Impulse }

public enum KeyCode { UpArrow }

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 s, whereas Unity's deltaTime is the varying frame time.
    /// </summary>
    public const float deltaTime = 0.02f;
    public static float time;
}

public static class Input
{
    public static float horizontal;
    public static List<KeyCode> keysDown = new();

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    /// <summary>
    /// The axis name is ignored and the host's value is returned, whereas Unity reads the named
    /// axis.
    /// </summary>
    public static float GetAxisRaw(string axisName) => horizontal;
}

public static class LayerMask
{
    public static int NameToLayer(string layerName) => layerName switch { "Default" => 0, "ohGround" => 8, "ORR" => 9, _ => -1 };
}

public class Transform
{
    public Vector3 position;

    public void Translate(Vector3 v) => position = new(position.x + v.x, position.y + v.y, position.z + v.z);
}

public class GameObject
{
    public string name;
    public string tag;
    public int layer;
    public Transform transform = new();
    public List<Component> components = new();
    bool started;

    public GameObject(string name)
    {
        this.name = name;
        Engine.scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;

    public void SendMessage(string methodName, object value = null)
    {
        // The first message sent to an object runs Start first, whereas Unity calls Start itself
        // before the first Update.
        if (!started)
        {
            started = true;
            SendMessage("Start");
        }
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
        {
            // Only non-public instance methods are found here, whereas Unity's SendMessage also
            // calls public ones.
            behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)
                ?.Invoke(behaviour, value == null ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new(original.name);
        copy.transform.position = position;
        foreach (Component component in original.components)
        {
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) => Engine.timers.Add((Time.time + t, () => Engine.scene.Remove(obj)));
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // Every yield is cast to WaitForSeconds, so yielding null throws here, though Unity
            // accepts it.
            Engine.timers.Add((Time.time + ((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine)));
        }
    }
}

public record WaitForSeconds(float seconds);

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new(velocity.x + force.x, velocity.y + force.y);
}

public class Collider2D : Component
{
}

public record Collision2D(GameObject gameObject);

public class Camera : Component
{
    public static Camera main;

    // Orthographic, of size 5.
    public Vector3 WorldToViewportPoint(Vector3 position)
    {
        Vector3 offset = position - transform.position;
        return new(offset.x / 10 + 0.5f, offset.y / 10 + 0.5f, offset.z);
    }
}

public static class Engine
{
    public static List<GameObject> scene = new();
    public static List<(float time, Action action)> timers = new();

    public static void RunFrame(Action reportContacts)
    {
        scene.ToList().ForEach(obj => obj.SendMessage("FixedUpdate"));
        foreach (Rigidbody2D body in scene.SelectMany(obj => obj.components.OfType<Rigidbody2D>()))
        {
            body.transform.Translate(new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime);
        }
        reportContacts();
        scene.ToList().ForEach(obj => obj.SendMessage("Update"));
        Time.time += Time.deltaTime;
        foreach (var timer in timers.FindAll(timer => timer.time <= Time.time))
        {
            timers.Remove(timer);
            timer.action();
        }
    }
}
