// Stand-in for the Unity engine: scene objects, their components, screen, camera and sound, only
// what the game calls. There is no renderer and no sound device: sounds and logs are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    // False for null and for what has been destroyed.
    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    // Copies the original and its components, with their field values, into the running scene.
    public static GameObject Instantiate(GameObject original, Transform parent = null)
    {
        GameObject copy = new GameObject(original.name + "(Clone)") { layer = original.layer };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform = (Transform)copy.components[0];
        copy.transform.parent = parent;
        return copy;
    }

    // Removes the object at the end of the frame.
    public static void Destroy(GameObject obj) => PlayerLoop.doomed.Add(obj);

    public static T[] FindObjectsOfType<T>() where T : Object =>
        PlayerLoop.scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public int layer;
    public Transform transform;
    internal List<Component> components = new List<Component>();

    // A prefab is kept out of the scene: never started, updated or collided.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (!prefab)
            PlayerLoop.scene.Add(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
        {
            if (!components.Any(required.type.IsInstanceOfType))
                AddComponent(required.type);
        }
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class RequireComponent(Type type) : Attribute
{
    public readonly Type type = type;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;

    public Vector3 up => rotation * new Vector3(0f, 1f, 0f);
}

public static class Screen
{
    public const int width = 1920, height = 1080;
}

public class Camera : Behaviour
{
    public float orthographicSize = 5f;

    public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
}

public class AudioClip : Object
{
    public AudioClip(string name) => this.name = name;
}

public static class AudioSource
{
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"Sound: {clip.name}");
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class SpriteRenderer : Behaviour
{
}
