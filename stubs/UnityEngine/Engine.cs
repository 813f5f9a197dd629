// A stand-in for the Unity engine, not the engine: the player loop, coroutines, physics, input and
// scene loading, and Engine, the host's part that builds scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame here lasts exactly 0.02 s and runs FixedUpdate exactly once. In Unity,
        /// deltaTime varies and FixedUpdate may run zero or several times per frame.
        /// </summary>
        internal const float DeltaTime = 0.02f;

        // The scene builders by build index.
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        internal static List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static readonly List<GameObject> Enabling = new List<GameObject>();
        internal static bool Quitting;
        internal static int SceneToLoad = -1;
        internal static AsyncOperation Loading;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frameCount;
        static bool building;

        static double Now => frameCount * (double)DeltaTime;

        // Starts a new run on the given scene.
        public static void Load(int index)
        {
            Quitting = false;
            frameCount = 0;
            Input.EndFrame();
            Input.PlaceMouse(960, 540);
            Build(index);
        }

        // Runs one frame; false once the game has quit.
        public static bool Frame()
        {
            if (Quitting)
            {
                return false;
            }
            var enabling = Enabling.ToArray();
            Enabling.Clear();
            foreach (var o in enabling.Where(o => o.activeInHierarchy))
            {
                foreach (var b in Behaviours(o))
                {
                    Call(b, "OnEnable");
                }
            }
            foreach (var b in Objects.ToArray().SelectMany(Behaviours).Where(b => !b.started))
            {
                if (Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Send("FixedUpdate");
            Triggers();
            Send("Update");
            foreach (var r in Routines.ToArray())
            {
                if (Routines.Contains(r) && r.Frame != frameCount && r.Ready(Now))
                {
                    Advance(r);
                }
            }
            Send("LateUpdate");
            var camera = Camera.main;
            // A renderer counts as visible only when its position lies in the main camera's view.
            // In Unity, any camera that sees its bounds makes it visible.
            foreach (var renderer in Objects.SelectMany(o => o.components.OfType<Renderer>()))
            {
                renderer.visible = renderer.gameObject.activeInHierarchy && camera is not null && camera.Sees(renderer.transform.position);
            }
            Input.EndFrame();
            if (SceneToLoad >= 0)
            {
                Build(SceneToLoad);
                Loading.isDone = true;
            }
            frameCount++;
            return !Quitting;
        }

        // Runs frames for that much game time; false once the game has quit.
        public static bool Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / DeltaTime); i > 0; i--)
            {
                if (!Frame())
                {
                    return false;
                }
            }
            return !Quitting;
        }

        internal static void Print(string line)
        {
            if (!building)
            {
                Console.WriteLine($"{Now,7:0.00}  {line}");
            }
        }

        // Sets a shown value; true when it changed, so that the change is printed.
        internal static bool Changed<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            return true;
        }

        internal static void Advance(Routine r)
        {
            if (!r.Steps.MoveNext() || !r.Owner.gameObject.activeInHierarchy)
            {
                Routines.Remove(r);
                return;
            }
            r.Wait = r.Steps.Current;
            r.Frame = frameCount;
            r.Since = Now;
            if (!Routines.Contains(r))
            {
                Routines.Add(r);
            }
        }

        static void Build(int index)
        {
            foreach (var o in Objects)
            {
                o.destroyed = true;
            }
            Objects = new List<GameObject>();
            Routines.Clear();
            touching.Clear();
            SceneToLoad = -1;
            building = true;
            Cursor.lockState = CursorLockMode.None;
            Scenes[index]();
            building = false;
            Enabling.Clear();
            Enabling.AddRange(Objects);
            Print($"scene {index} loaded");
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject o) => o.components.OfType<MonoBehaviour>().ToArray();

        static bool Runs(Behaviour b) => b.enabled && !b.Dead && b.gameObject.activeInHierarchy;

        static void Send(string message)
        {
            foreach (var b in Objects.ToArray().SelectMany(Behaviours))
            {
                if (b.started && Runs(b))
                {
                    Call(b, message);
                }
            }
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a message stops the whole run here. Unity logs it and carries
                // on with the next call.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static void Triggers()
        {
            var colliders = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // Colliders are spheres and no Rigidbody is needed here. Overlapping pairs get
                    // OnTriggerStay each frame but never OnTriggerEnter. Unity sends Enter first
                    // and needs a Rigidbody on one of the pair.
                    if ((a.isTrigger || b.isTrigger) && (a.transform.position - b.transform.position).N.Length() <= a.radius + b.radius)
                    {
                        now.Add((a, b));
                        Tell(a, b, "OnTriggerStay");
                    }
                }
            }
            // A pair whose object has gone inactive is dropped without an exit, as in Unity.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
            {
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    Tell(a, b, "OnTriggerExit");
                }
            }
            touching = now;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach (var behaviour in Behaviours(a.gameObject).Where(Runs))
            {
                Call(behaviour, message, b);
            }
            foreach (var behaviour in Behaviours(b.gameObject).Where(Runs))
            {
                Call(behaviour, message, a);
            }
        }
    }

    internal class Routine
    {
        public MonoBehaviour Owner;
        public IEnumerator Steps;
        public object Wait;
        public int Frame;
        public double Since;

        public bool Ready(double now) => Wait switch
        {
            WaitForSeconds w => now >= Since + w.seconds - 1e-6,
            WaitUntil u => u.predicate(),
            _ => true
        };
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var d = System.Numerics.Vector3.Normalize(direction.N);
            foreach (var c in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                var offset = (origin - c.transform.position).N;
                float b = System.Numerics.Vector3.Dot(offset, d);
                float discriminant = b * b - offset.LengthSquared() + c.radius * c.radius;
                float distance = -b - MathF.Sqrt(Math.Max(discriminant, 0));
                if (discriminant >= 0 && distance >= 0 && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider is not null;
        }
    }

    public enum KeyCode
    {
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Mouse0 = 323
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static float mouseX, mouseY;

        public static Vector3 mousePosition { get; private set; }
        public static string inputString { get; private set; } = "";
        public static bool anyKeyDown => down.Count > 0 || inputString.Length > 0;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        // A key or button is held only for the frame it went down in.
        public static bool GetKey(KeyCode key) => down.Contains(key);

        public static float GetAxisRaw(string axis) => axis == "Mouse X" ? mouseX : axis == "Mouse Y" ? mouseY : 0;

        // The host's input for the next frame.
        public static void Press(KeyCode key)
        {
            down.Add(key);
            // Unity also types a backspace into inputString, as "\b".
            if (key == KeyCode.Backspace)
            {
                inputString += '\b';
            }
        }

        public static void Type(char character) => inputString += character;

        public static void PlaceMouse(float x, float y) => mousePosition = new Vector3(x, y, 0);

        public static void MoveMouse(float dx, float dy) => (mouseX, mouseY) = (dx, dy);

        internal static void EndFrame()
        {
            down.Clear();
            inputString = "";
            mouseX = mouseY = 0;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is swapped at the end of the frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.SceneToLoad = sceneBuildIndex;
            return Engine.Loading = new AsyncOperation();
        }
    }
}
