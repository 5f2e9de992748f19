// Stand-in for Unity's built-in components (physics bodies and colliders, camera, renderers, lights, audio,
// animator): nothing is simulated, rendered or heard; they keep the values set on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;

        public Vector3 GetPointVelocity(Vector3 worldPoint) =>
            velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position);

        /// <summary>
        /// Empty body, so velocity and angularVelocity are left as they are, while Unity adds the
        /// force and the torque it makes about the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { }
    }

    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>
        /// Gives a box of zero size at the object's position, whereas Unity gives the world bounds
        /// of the collider's shape; BoxCollider overrides it.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    // What OnCollisionEnter receives; the host makes one with the other collider, as it sends triggers.
    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        // World-space box around the eight transformed corners.
        public override Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                Vector3 max = -min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = center + Vector3.Scale(size * 0.5f,
                        new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f));
                    Vector3 p = transform.TransformPoint(corner);
                    min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                    max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public partial class Camera : Behaviour
    {
        float? fixedAspect;

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;

        // Screen width over height unless set.
        public float aspect
        {
            get => fixedAspect ?? (float)Screen.width / Screen.height;
            set => fixedAspect = value;
        }

        // The first enabled camera tagged "MainCamera".
        public static Camera main =>
            FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tanHalf = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3((pos.x / Screen.width * 2f - 1f) * tanHalf * aspect,
                (pos.y / Screen.height * 2f - 1f) * tanHalf, 1f);
            Quaternion rotation = transform.rotation;
            return new Ray(transform.position + rotation * (local * nearClipPlane), rotation * local);
        }
    }

    public partial class Renderer : Component
    {
        Material[] slots = new Material[0];
        [NonSerialized] HashSet<Material> owned = new HashSet<Material>();

        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials
        {
            get => (Material[])slots.Clone();
            set => slots = (Material[])value.Clone();
        }

        public Material sharedMaterial
        {
            get => slots.Length > 0 ? slots[0] : null;
            set => slots = new[] { value };
        }

        // As in Unity: the first read gives the renderer its own copies; the returned array is a copy.
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < slots.Length; i++)
                {
                    if (slots[i] == null || owned.Contains(slots[i]))
                        continue;
                    slots[i] = new Material(slots[i]) { name = slots[i].name + " (Instance)" };
                    owned.Add(slots[i]);
                }
                return (Material[])slots.Clone();
            }
            set => sharedMaterials = value;
        }

        public Material material
        {
            get => slots.Length > 0 ? materials[0] : null;
            set => sharedMaterial = value;
        }
    }

    public partial class MeshRenderer : Renderer { }

    public partial class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public partial class LensFlare : Behaviour
    {
        public float brightness { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
    }

    public partial class Projector : Behaviour
    {
        public Material material { get; set; }
    }

    public partial class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public partial class AudioSource : Behaviour
    {
        bool playing;
        bool paused;
        float startedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool ignoreListenerPause { get; set; }

        // A clip that is not looped stops once its length has passed; sound plays in real time.
        public bool isPlaying => playing && !paused && (loop || Time.realtimeSinceStartup - startedAt < clip.length);

        public void Play()
        {
            playing = clip != null;
            startedAt = Time.realtimeSinceStartup;
            paused = false;
        }

        public void Pause() => paused = true;
        public void UnPause() => paused = false;

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        /// <summary>
        /// Empty body, so nothing changes here, while Unity moves the scheduled start of the sound.
        /// </summary>
        public void SetScheduledStartTime(double time) { }
    }

    public partial class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        /// <summary>
        /// Nothing consumes a trigger here, so GetBool keeps reading true until ResetTrigger; in
        /// Unity a transition that uses the trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }
}
