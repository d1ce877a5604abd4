// Stand-in for the Unity engine: the player loop, input, time and plain 2D physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

// Plays the running scene one frame at a time, calling the scripts' messages by name.
public static class PlayerLoop
{
    internal static List<GameObject> scene = new List<GameObject>(), doomed = new List<GameObject>();
    internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = held;

    public static void Frame(params KeyCode[] keys)
    {
        (heldBefore, held) = (held, new HashSet<KeyCode>(keys));
        List<MonoBehaviour> scripts = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Send(script, "Start");
        }
        scripts.ForEach(s => Send(s, "FixedUpdate"));
        foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            body.position += body.velocity * Time.deltaTime;
            body.rotation += body.angularVelocity * Time.deltaTime;
        }
        CircleCollider2D[] colliders = Object.FindObjectsOfType<CircleCollider2D>();
        foreach (CircleCollider2D a in colliders)
        {
            foreach (CircleCollider2D b in colliders.Where(b => b != a))
            {
                // Here overlap alone sends OnCollisionEnter2D, on every frame it lasts and with no
                // Rigidbody2D needed. Unity sends it once when contact begins and needs a
                // Rigidbody2D.
                if (((Vector2)(a.transform.position - b.transform.position)).magnitude < a.radius + b.radius)
                    a.gameObject.components.ToList().ForEach(c => Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject }));
            }
        }
        scripts.ForEach(s => Send(s, "Update"));
        doomed.ForEach(Remove);
        doomed.Clear();
        Time.time += Time.deltaTime;
        if (SceneManager.requested is int index)
        {
            SceneManager.requested = null;
            System.Console.WriteLine($"Loading scene {index}");
            scene.ToList().ForEach(Remove);
            SceneManager.scenes[index]();
        }
    }

    static void Remove(GameObject g)
    {
        if (!scene.Remove(g))
            return;
        g.destroyed = true;
        foreach (Component component in g.components)
        {
            component.destroyed = true;
            Send(component, "OnDestroy");
        }
    }

    /// <summary>
    /// Only non-public methods are found here, unlike Unity, which also calls public message
    /// methods.
    /// </summary>
    static void Send(Component component, string message, params object[] args) =>
        component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, args);
}

public enum KeyCode
{
    Return, Space, UpArrow, LeftArrow, RightArrow
}

public static class Input
{
    public static bool GetKey(KeyCode key) => PlayerLoop.held.Contains(key);

    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !PlayerLoop.heldBefore.Contains(key);
}

public static class Time
{
    public const float deltaTime = 0.02f;
    public static float time { get; internal set; }
}

// Mass and inertia 1; position and rotation are its transform's; angular velocity in degrees.
public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float angularVelocity;

    public Vector2 position { get => transform.position; set => transform.position = value; }
    public float rotation { get => transform.rotation.angle; set => transform.rotation.angle = value; }

    // Forces act over one physics step.
    public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;

    public void AddTorque(float torque) => angularVelocity += torque * Time.deltaTime * 180f / System.MathF.PI;
}

public class CircleCollider2D : Component
{
    public float radius = 0.5f;
}

public class Collision2D
{
    public GameObject gameObject { get; internal set; }
}
