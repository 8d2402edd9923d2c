// Stand-in for the Unity engine: the built-in components that the scripts use, and physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Position and Euler angles, turned in the engine's order: z, then x, then y. No parent, no scale.
    /// </summary>
    public class Transform : Component
    {
        private Vector3 angles;

        public Vector3 position { get; set; }

        /// <summary>
        /// Read back in 0..360, as the engine does.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); }
            set { angles = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            Turn(ref direction.x, ref direction.y, angles.z);
            Turn(ref direction.y, ref direction.z, angles.x);
            Turn(ref direction.z, ref direction.x, angles.y);
            return direction;
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = point - position;
            Turn(ref local.z, ref local.x, -angles.y);
            Turn(ref local.y, ref local.z, -angles.x);
            Turn(ref local.x, ref local.y, -angles.z);
            return local;
        }

        /// <summary>
        /// Turns the pair (a, b) by the angle, a toward b.
        /// </summary>
        private static void Turn(ref float a, ref float b, float degrees)
        {
            double radians = degrees * Math.PI / 180;
            float turned = (float)(a * Math.Cos(radians) - b * Math.Sin(radians));
            b = (float)(a * Math.Sin(radians) + b * Math.Cos(radians));
            a = turned;
        }

        private static float Wrap(float degrees)
        {
            return (degrees % 360 + 360) % 360;
        }
    }

    /// <summary>
    /// Moves its object by velocity each physics step; gravity is left out.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        internal readonly HashSet<Collider> touching = new HashSet<Collider>();

        public override string ToString()
        {
            return "Rigidbody velocity " + velocity;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box of size around its object's position, unturned.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        public override string ToString()
        {
            return "BoxCollider size " + size + (isTrigger ? " trigger" : "");
        }
    }

    public struct RaycastHit
    {
        public Transform transform;

        public override string ToString()
        {
            return transform == null ? "nothing" : transform.gameObject.name;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest collider that the ray enters; one that holds the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                float enter = float.NegativeInfinity;
                float exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float low = (box.transform.position[i] - box.size[i] / 2 - origin[i]) / direction[i];
                    float high = (box.transform.position[i] + box.size[i] / 2 - origin[i]) / direction[i];
                    enter = Math.Max(enter, Math.Min(low, high));
                    exit = Math.Min(exit, Math.Max(low, high));
                }
                if (enter > 0 && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }

        /// <summary>
        /// Moves each rigidbody, then sends OnTriggerEnter to the scripts on its object for each
        /// active trigger box that its own box has come to overlap.
        /// </summary>
        internal static void Step()
        {
            List<BoxCollider> triggers = Host.objects.SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.isTrigger).ToList();
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                body.transform.position += body.velocity * Time.fixedDeltaTime;
                BoxCollider own = body.GetComponent<BoxCollider>();
                foreach (BoxCollider trigger in triggers.Where(t => own != null && t != own))
                {
                    if (!trigger.gameObject.activeSelf || !Overlap(own, trigger))
                    {
                        body.touching.Remove(trigger);
                    }
                    else if (body.touching.Add(trigger))
                    {
                        foreach (MonoBehaviour script in body.gameObject.GetComponents<MonoBehaviour>())
                        {
                            Host.Call(script, "OnTriggerEnter", trigger);
                        }
                    }
                }
            }
        }

        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 gap = a.transform.position - b.transform.position;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(gap[i]) > (a.size[i] + b.size[i]) / 2)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color value) ? value : new Color(0, 0, 0, 0);
        }

        public override string ToString()
        {
            return string.Join(", ", colors.Select(c => c.Key + " " + c.Value));
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// This renderer's own material.
        /// </summary>
        public Material material { get; } = new Material();

        public override string ToString()
        {
            return "Renderer " + material;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;

        public override string ToString()
        {
            return "Light intensity " + intensity.ToString("0.00");
        }
    }

    /// <summary>
    /// Keeps its parameters by name; with no state machine to use them up, a trigger stays set.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public override string ToString()
        {
            return "Animator " + string.Join(" ", parameters.Where(p => p.Value).Select(p => p.Key));
        }
    }

    /// <summary>
    /// A clip of silence that has only a length.
    /// </summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>
    /// Plays for its clip's length in scaled time.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private double playedAt = double.NegativeInfinity;

        public bool isPlaying => clip != null && Time.now - playedAt < clip.length;

        public void Play()
        {
            playedAt = Time.now;
        }

        public override string ToString()
        {
            return "AudioSource " + (isPlaying ? "playing" : "stopped");
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }
}
