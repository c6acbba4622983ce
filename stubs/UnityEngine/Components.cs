// Stand-in for the Unity engine: colliders and physics queries, renderers, lights, sound and
// particles. Nothing is drawn and no sound is heard: a played clip is printed by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    //An axis-aligned box around the object's position
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get { return new Bounds(transform.position + center, size); }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        //The nearest box that the ray meets within maxDistance, leaving out the boxes that hold its origin
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            float length = direction.magnitude;
            if (length == 0)
            {
                return false;
            }
            float[] from = { origin.x, origin.y, origin.z };
            float[] step = { direction.x / length, direction.y / length, direction.z / length };
            foreach (Collider collider in Engine.colliders())
            {
                Bounds box = collider.bounds;
                if (box.Contains(origin))
                {
                    continue;
                }
                float[] low = { box.min.x, box.min.y, box.min.z };
                float[] high = { box.max.x, box.max.y, box.max.z };
                float enter = 0, leave = maxDistance;
                for (int axis = 0; axis < 3 && enter <= leave; axis++)
                {
                    if (step[axis] == 0)
                    {
                        enter = from[axis] < low[axis] || from[axis] > high[axis] ? float.PositiveInfinity : enter;
                    }
                    else
                    {
                        float t1 = (low[axis] - from[axis]) / step[axis], t2 = (high[axis] - from[axis]) / step[axis];
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        leave = Math.Min(leave, Math.Max(t1, t2));
                    }
                }
                if (enter <= leave && enter < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = collider, distance = enter };
                }
            }
            return hitInfo.collider != null;
        }

        //The boxes that the sphere touches; with radius 0, the boxes that hold the point
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider collider in Engine.colliders())
            {
                if ((collider.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius)
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        [NonSerialized] private bool ownMaterial;

        //The renderer's own copy of its material, made when it is first asked for
        public Material material
        {
            get
            {
                if (!ownMaterial && sharedMaterial != null)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownMaterial = true;
            }
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] private float playingUntil = float.NegativeInfinity;

        //True while the clip played last has not run out
        public bool isPlaying
        {
            get { return Time.time < playingUntil; }
        }

        public void Play()
        {
            PlayDelayed(0);
        }

        public void PlayDelayed(float delay)
        {
            playingUntil = Time.time + delay + (clip == null ? 0 : clip.length);
            print(clip, delay);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            print(oneShot, 0);
        }

        private static void print(AudioClip played, float delay)
        {
            Console.WriteLine("sound: " + (played == null ? "none" : played.name) + (delay > 0 ? " (in " + delay + " s)" : ""));
        }
    }

    public class ParticleSystem : Component
    {
        public bool playOnAwake;
        //Seconds a play lasts; 0 plays until stopped
        public float duration;
        [NonSerialized] private float playingUntil = float.NegativeInfinity;

        public bool isPlaying
        {
            get { return Time.time < playingUntil; }
        }

        public void Play()
        {
            playingUntil = duration > 0 ? Time.time + duration : float.PositiveInfinity;
        }

        public void Stop()
        {
            playingUntil = float.NegativeInfinity;
        }

        public void Clear()
        {
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class Font : Object
    {
        public Material material;

        public Font(string name)
        {
            this.name = name;
            material = new Material(name);
        }
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    [RequireComponent(typeof(Renderer))]
    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color;
    }
}
