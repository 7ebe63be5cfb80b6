// Stand-in of the Unity engine (not Unity): the built-in components the scripts use, holding their
// state only. Sound is not played, bodies are not simulated: contacts come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        private bool playing;
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value) { parameters[name] = value ? 1f : 0f; }
        public bool GetBool(string name) { return GetFloat(name) != 0f; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out float v) ? v : 0f; }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// Both modes add the force to velocity unchanged, unlike Unity, which divides by mass and,
        /// for Force, also scales by the physics step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>A 3D collider: a box of its size around its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        /// <summary>The screen point is the world point; the ray looks along +z.</summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
    }

    public static class Physics
    {
        /// <summary>
        /// Only boxes along +z from the ray origin are tested, unlike Unity, which casts along the
        /// ray's own direction.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject g in GameObject.scene)
            {
                Collider c = g.GetComponent<Collider>();
                if (c == null || !g.activeInHierarchy) continue;
                Vector3 p = g.transform.position, o = ray.origin;
                float far = p.z + c.size.z / 2f, distance = Math.Max(0f, p.z - c.size.z / 2f - o.z);
                if (Math.Abs(o.x - p.x) <= c.size.x / 2f && Math.Abs(o.y - p.y) <= c.size.y / 2f && far >= o.z && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Plays from its object's first frame for its duration of game time.</summary>
    public class ParticleSystem : Component
    {
        private float startTime;
        public float duration = 1f;

        private void OnEnable() { startTime = Time.time; }
        public bool isStopped { get { return Time.time >= startTime + duration; } }
        public bool IsAlive() { return !isStopped; }
    }

    public class TrailRenderer : Component
    {
        public string sortingLayerName;
        public int sortingOrder;
    }
}
