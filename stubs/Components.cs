// Stand-in for the Unity engine's built-in components and assets that the scripts call:
// physics (Collider, Rigidbody, Physics queries), Renderer, LineRenderer, Camera, Animation,
// Animator, AudioSource and the plain assets. No rendering, sound or real physics: colliders are
// small spheres, rigidbodies move by their velocity, and the media components record their calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Seen by the queries as a sphere of radius around its position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    /// <summary>What the host hands to OnCollisionEnter/Stay/Exit in place of the physics engine.</summary>
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders()
        {
            return EngineStandIn.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }

        /// <summary>The nearest collider the ray enters; one around the origin is not hit, as in Unity.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                Vector3 toCentre = c.transform.position - origin;
                if (toCentre.magnitude <= c.radius) continue;
                float along = Vector3.Dot(toCentre, d);
                float offSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                if (along < 0 || offSquared > c.radius * c.radius) continue;
                float entry = along - (float)Math.Sqrt(c.radius * c.radius - offSquared);
                if (entry >= best) continue;
                best = entry;
                hitInfo = new RaycastHit { collider = c, point = origin + d * entry };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Forces change the velocity (force times 0.02 s over mass); the body moves by its velocity each frame.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
        public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }
        internal override void Tick(float deltaTime) { transform.position += velocity * deltaTime; }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class LineRenderer : Renderer
    {
        readonly Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points.TryGetValue(index, out Vector3 p) ? p : Vector3.zero; }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
    }

    public class Animation : Behaviour
    {
        string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class AudioSource : Behaviour
    {
        readonly List<AudioClip> oneShots = new List<AudioClip>();
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
        /// <summary>Stand-in only: the clips played with PlayOneShot, in order.</summary>
        public IReadOnlyList<AudioClip> PlayedOneShots { get { return oneShots; } }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Texture2D : Object { }
}
