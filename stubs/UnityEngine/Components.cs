// Stand-in of Unity's camera, 2D physics, animation and sound components: no renderer, no sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

// Orthographic, of size 5, at its object's position, with the aspect of the screen.
public class Camera : Component
{
    public float orthographicSize = 5f;

    public static Camera main => Engine.Active<Camera>().FirstOrDefault();

    Vector3 Half => new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 1f);

    public Vector3 WorldToViewportPoint(Vector3 position)
    {
        Vector3 c = transform.position, h = Half;
        return new Vector3((position.x - c.x) / (2 * h.x) + 0.5f, (position.y - c.y) / (2 * h.y) + 0.5f, position.z - c.z);
    }

    public Vector3 ViewportToWorldPoint(Vector3 position)
    {
        Vector3 c = transform.position, h = Half;
        return new Vector3(c.x + (position.x - 0.5f) * 2 * h.x, c.y + (position.y - 0.5f) * 2 * h.y, c.z + position.z);
    }
}

// Its velocity moves its object each physics step.
public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

// A box of that size round its object's position, or a trigger.
public class Collider2D : Component
{
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;

    internal bool Overlaps(Collider2D other)
    {
        Vector3 a = transform.position, b = other.transform.position;
        return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
    }
}

public class Collision2D
{
}

// No animation: the triggers set are kept.
public class Animator : Component
{
    public readonly List<string> triggers = new List<string>();

    public void SetTrigger(string name)
    {
        triggers.Add(name);
    }
}

public class AudioClip : Object
{
}

// No sound: the clips played are kept.
public class AudioSource : Component
{
    public readonly List<AudioClip> played = new List<AudioClip>();

    public void PlayOneShot(AudioClip clip)
    {
        played.Add(clip);
    }
}
