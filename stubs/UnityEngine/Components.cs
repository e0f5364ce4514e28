// Stand-in for Unity's built-in components: physics, rendering, sound and UI hold their state in fields.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// No physics runs: the velocity is only held.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// A contact, handed in by the host.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject;

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class TrailRenderer : Component
    {
        public Color startColor;
        public Color endColor;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("sound: " + gameObject.name);
    }

    /// <summary>
    /// Keeps the parameters that scripts set, by name.
    /// </summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public class Light : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue;
    }

    public class Image : Behaviour
    {
    }
}
