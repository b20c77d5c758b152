// Stand-in for the Unity engine (UnityEngine): camera, 2D physics, animator, audio and rendering components.
// Nothing is drawn or played: what the game asks is kept for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.objects.Where(g => g.Live && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => !(c is null) && c.enabled);

        // Orthographic: the screen's centre is the camera's position, orthographicSize half the view's height.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * unitsPerPixel, p.y + (position.y - Screen.height / 2f) * unitsPerPixel, p.z + position.z);
        }
    }

    // A box of size (scaled by the transform) around the object's position.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        (float x, float y, float hx, float hy) Box
        {
            get
            {
                Vector3 p = transform.position, s = transform.lossyScale;
                return (p.x, p.y, Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            }
        }

        internal bool Overlaps(Collider2D other)
        {
            var (a, b) = (Box, other.Box);
            return Math.Abs(a.x - b.x) < a.hx + b.hx && Math.Abs(a.y - b.y) < a.hy + b.hy;
        }

        internal bool Contains(Vector2 point)
        {
            var a = Box;
            return Math.Abs(point.x - a.x) <= a.hx && Math.Abs(point.y - a.y) <= a.hy;
        }
    }

    public class PolygonCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // Unity's default force mode: the velocity changes by force / mass times the physics step (mass 1, step 0.02 s).
        public void AddForce(Vector2 force) => velocity = velocity + (Vector2)((Vector3)force * 0.02f);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The game casts with a zero direction only: the hit is the collider whose box holds the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Engine.objects.Where(g => g.Live).SelectMany(g => g.components.OfType<Collider2D>())
                .FirstOrDefault(c => c.enabled && c.Contains(origin))
        };
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public float speed = 1;
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        internal override void Cloned()
        {
            bools = new Dictionary<string, bool>(bools);
            floats = new Dictionary<string, float>(floats);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public void PlayOneShot(AudioClip clip) => Host.Sounds.Add(clip?.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal override void Cloned() => material = new Material { mainTextureOffset = material.mainTextureOffset };
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}
