// Stand-in of the Unity engine: objects, components and behaviours, with Unity's null for destroyed ones.
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS0660, CS0661

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    // Clones a GameObject with copies of its components into the loaded scene.
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        var copy = new GameObject(source.name + "(Clone)");
        copy.SetActive(source.activeSelf);
        copy.transform.position = position;
        foreach (var component in source.components)
        {
            if (component is Transform)
            {
                continue;
            }
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            if (clone is MonoBehaviour behaviour)
            {
                behaviour.awoken = behaviour.started = false;
            }
            copy.components.Add(clone);
        }
        return copy;
    }

    // The object goes at the end of the frame.
    public static void Destroy(Object obj)
    {
        Engine.doomed.Add((GameObject)obj);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        ((GameObject)target).kept = true;
    }

    // As in Unity, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b)
    {
        bool aNull = (object)a == null || a.destroyed;
        bool bNull = (object)b == null || b.destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    // A new object joins the loaded scene; a prefab (inScene false) stays outside it.
    public GameObject(string name, bool inScene = true)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (inScene)
        {
            Engine.objects.Add(this);
        }
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    // The first active object of the loaded scene with that name, or null.
    public static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.activeSelf && o.name == name);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class Transform : Component
{
    public Vector3 position;
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;

    public static void print(object message)
    {
        Debug.Log(message);
    }
}
