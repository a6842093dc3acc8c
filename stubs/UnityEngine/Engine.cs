// Stand-in of the Unity engine's player loop: the host's side, with scenes, frames and 2D physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// Runs the loaded scene in fixed frames of 0.02 s: Awake, Start, the physics step and
// FixedUpdate, Update, then the end of the frame.
public static class Engine
{
    public const float Step = 0.02f;
    public static string scene;
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<GameObject> doomed = new List<GameObject>();
    internal static string pending;
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
    static bool loaded;

    // The builder creates the scene's objects and sets their fields as the inspector would.
    public static void Register(string name, Action build)
    {
        scenes[name] = build;
    }

    // Starts afresh, as the game does on launch: everything goes, the clock is at 0, and the
    // scene is loaded and started.
    public static void Start(string name)
    {
        doomed.AddRange(objects);
        EndFrame();
        Time.time = 0;
        Load(name);
        Frame();
    }

    public static void Tap(float x)
    {
        Input.mousePosition = new Vector3(x, Screen.height / 2, 0);
        Input.tapped = true;
    }

    public static void Press(string key)
    {
        Input.key = key;
    }

    // Runs the frames of that many seconds, at least one; a scene loaded by the last of them
    // gets one frame more, so that it has started before the host acts again.
    public static void Run(float seconds)
    {
        int frames = Math.Max(1, (int)Math.Round(seconds / Step));
        for (int i = 0; i < frames || loaded; i++)
        {
            Frame();
        }
    }

    public static void Frame()
    {
        loaded = false;
        Awake();
        foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            Send(behaviour, "Start");
        }
        Physics();
        foreach (var behaviour in Active<MonoBehaviour>())
        {
            Send(behaviour, "FixedUpdate");
        }
        foreach (var behaviour in Active<MonoBehaviour>())
        {
            Send(behaviour, "Update");
        }
        EndFrame();
        Time.time += Step;
        if (pending != null)
        {
            Load(pending);
        }
    }

    static void Load(string name)
    {
        doomed.AddRange(objects.Where(o => !o.kept));
        EndFrame();
        pending = null;
        scene = name;
        scenes[name]();
        Awake();
        loaded = true;
    }

    static void Awake()
    {
        foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.awoken))
        {
            behaviour.awoken = true;
            Send(behaviour, "Awake");
        }
    }

    static void EndFrame()
    {
        foreach (var gameObject in doomed)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            objects.Remove(gameObject);
        }
        doomed.Clear();
        Input.tapped = false;
        Input.key = null;
    }

    // Moves each body by its velocity, then tells both sides of each contact that begins.
    static void Physics()
    {
        foreach (var body in Active<Rigidbody2D>())
        {
            body.transform.position += (Vector3)(body.velocity * Step);
        }
        var colliders = Active<Collider2D>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                if (!a.Overlaps(b))
                {
                    touching.Remove((a, b));
                }
                else if (touching.Add((a, b)))
                {
                    Contact(a, b);
                    Contact(b, a);
                }
            }
        }
    }

    // A trigger on either side makes the contact a trigger for both.
    static void Contact(Collider2D self, Collider2D other)
    {
        foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>())
        {
            if (self.isTrigger || other.isTrigger)
            {
                Send(behaviour, "OnTriggerEnter2D", other);
            }
            else
            {
                Send(behaviour, "OnCollisionEnter2D", new Collision2D());
            }
        }
    }

    internal static List<T> Active<T>()
    {
        return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
    }

    // Unity's messages are found by name, private or public.
    static void Send(MonoBehaviour behaviour, string message, object argument = null)
    {
        var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
    }
}
