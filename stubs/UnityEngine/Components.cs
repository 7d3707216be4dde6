// Plain stand-in for the Unity engine: a plain 2D body and colliders, sound, particles, sprites and animators.
using System.Collections.Generic;

namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4,
        FreezePosition = FreezePositionX | FreezePositionY, FreezeAll = FreezePosition | FreezeRotation
    }

    /// <summary>Mass 1, no gravity, no collision response: each fixed step moves it by its velocity on the axes not frozen.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public PhysicsMaterial2D sharedMaterial;

        public void AddForce(Vector2 force) => velocity += force * Engine.FrameTime;

        internal void Step()
        {
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) velocity.y = 0;
            transform.position += (Vector3)velocity * Engine.FrameTime;
        }
    }

    public class PhysicsMaterial2D : Object
    {
        public PhysicsMaterial2D(string name) { this.name = name; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Unity's IgnoreCollision also takes a third argument that, when false, restores contacts,
    /// whereas this stub only ever adds pairs.
    /// </summary>
    public static class Physics2D
    {
        /// <summary>The two colliders send each other no more contacts.</summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => Engine.ignored.Add((collider1, collider2));
        public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) =>
            Engine.ignored.Contains((collider1, collider2)) || Engine.ignored.Contains((collider2, collider1));
    }

    /// <summary>A blank placeholder for art.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public bool mute;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Keeps the values set; a trigger is kept as true.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out bool v) && v;
        public void SetTrigger(string name) => values[name] = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
