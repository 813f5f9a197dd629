// A stand-in for the Unity engine, not the engine: objects, components and the placeholders that
// print what they would show or play.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Dead => destroyed;

        // An object of an unloaded scene compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a is not null && !a.Dead, aliveB = b is not null && !b.Dead;
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            Engine.Print($"{name} {(value ? "shown" : "hidden")}");
            if (value)
            {
                // OnEnable waits for the start of the next frame here. Unity calls it inside
                // SetActive(true).
                Engine.Enabling.Add(this);
            }
            else
            {
                // No OnDisable is sent here. Unity calls it when an object is deactivated.
                Engine.Routines.RemoveAll(r => !r.Owner.gameObject.activeInHierarchy);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is called on the new component here. Unity calls both at once
            // when the object is active.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Dead => gameObject.destroyed;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                // Changing enabled only prints here. Unity also calls OnEnable or OnDisable.
                if (Engine.Changed(ref on, value))
                {
                    Engine.Print($"{name}: {GetType().Name} {(value ? "enabled" : "disabled")}");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Advance(new Routine { Owner = this, Steps = routine });
            return new Coroutine();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.Identity;

        // Like Unity's, the setter keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                var r = rotation;
                parentTransform = value;
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : parent.rotation.Inverse * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : parent.rotation.Inverse * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        public void LookAt(Transform target)
        {
            var d = (target.position - position).N;
            float pitch = -System.MathF.Asin(d.Y / d.Length()), yaw = System.MathF.Atan2(d.X, d.Z);
            rotation = Quaternion.Euler(pitch / Mathf.Deg2Rad, yaw / Mathf.Deg2Rad, 0);
        }
    }

    // A sphere around its object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Renderer : Component
    {
        internal bool visible;

        public bool isVisible => visible;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The screen is a fixed 1920 by 1080 with a 60 degree vertical view here. Unity uses the
        /// real screen size and the camera's fieldOfView.
        /// </summary>
        const float Width = 1920, Height = 1080;
        static readonly float tanHalfFov = System.MathF.Tan(30 * Mathf.Deg2Rad);

        public static Camera main => Engine.Objects
            .Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(c => c is not null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = tanHalfFov * position.z, halfWidth = halfHeight * Width / Height;
            var local = new Vector3((position.x / Width * 2 - 1) * halfWidth, (position.y / Height * 2 - 1) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        internal bool Sees(Vector3 point)
        {
            var p = transform.rotation.Inverse * (point - transform.position);
            float halfHeight = tanHalfFov * p.z;
            return p.z > 0.3f && p.z < 1000 && System.Math.Abs(p.y) <= halfHeight && System.Math.Abs(p.x) <= halfHeight * Width / Height;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Print($"sound: {name}");

        public void Stop() => Engine.Print($"{name}: sound stopped");

        public void PlayOneShot(AudioClip clip) => Engine.Print($"sound: {clip.name}");
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string trigger) => Engine.Print($"{name}: animation {trigger}");

        /// <summary>
        /// Does nothing here. Unity clears a trigger that was set and not yet used.
        /// </summary>
        public void ResetTrigger(string trigger)
        {
        }
    }

    public class TextAreaAttribute : System.Attribute
    {
    }

    public class SerializeField : System.Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print($"log: {message}");

        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.DeltaTime;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.Quitting = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        static CursorLockMode mode;

        public static bool visible { get; set; } = true;

        public static CursorLockMode lockState
        {
            get => mode;
            set
            {
                if (Engine.Changed(ref mode, value))
                {
                    Engine.Print($"mouse {(value == CursorLockMode.None ? "free" : "locked")}");
                }
            }
        }
    }
}
