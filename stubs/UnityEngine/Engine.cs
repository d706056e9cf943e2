// Stand-in of the Unity engine: the small engine loop that the example drives in Unity's place.
// A frame: Start for behaviours not started yet, Update for every enabled behaviour on an active object,
// OnMouseDrag while the mouse is held, coroutines whose wait has run out, then a level that was asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static GameObject pressed;
        static bool held;

        public static TextWriter Out = Console.Out;
        public static Action<int> LevelBuilder;
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static Vector3 mouse;
        public static double time;
        public static int frame;
        public static bool quit;
        internal static int? pendingLevel;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Print(string line) { Out.WriteLine(line); }

        public static void Reset()
        {
            foreach (var o in objects.ToList())
                o.DestroyTree();
            coroutines.Clear();
            Keys.Clear();
            pressed = null;
            held = false;
            mouse = Vector3.zero;
            time = 0;
            frame = 0;
            quit = false;
            pendingLevel = null;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Random.Reset();
        }

        public static void Frame()
        {
            frame++;
            time += FrameTime;
            foreach (var b in Running())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in Running())
                if (b.started && Runs(b))
                    Send(b, "Update");
            if (held && pressed)
                pressed.SendMessage("OnMouseDrag");
            foreach (var co in coroutines.ToList())
                if (!co.owner)
                    coroutines.Remove(co);
                else if (frame > co.startFrame && time >= co.resumeAt - 1e-6)
                    Step(co);
            LoadPending();
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        // Pressing reaches an object only while it is active and has an enabled collider.
        public static void MouseDown(GameObject target)
        {
            mouse = target.transform.position;
            held = true;
            var collider = target.GetComponent<Collider>();
            pressed = target.activeInHierarchy && collider != null && collider.enabled ? target : null;
            if (pressed)
                pressed.SendMessage("OnMouseDown");
        }

        public static void MouseUp()
        {
            held = false;
            if (pressed)
                pressed.SendMessage("OnMouseUp");
            pressed = null;
        }

        // All objects not kept by DontDestroyOnLoad go, then the level is built.
        public static void LoadPending()
        {
            if (pendingLevel == null)
                return;
            int level = pendingLevel.Value;
            pendingLevel = null;
            foreach (var o in objects.ToList())
                if (!o.destroyed && o.transform.parent == null && !o.kept)
                    o.DestroyTree();
            Print("level " + level);
            LevelBuilder?.Invoke(level);
        }

        internal static void Step(Coroutine co)
        {
            coroutines.Remove(co);
            if (!co.owner || !co.routine.MoveNext())
                return;
            co.startFrame = frame;
            co.resumeAt = time + (co.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            coroutines.Add(co);
        }

        // Lifecycle methods and messages reach private methods by name, as in Unity.
        internal static void Send(Component target, string methodName)
        {
            if (!target || !(target is MonoBehaviour))
                return;
            var key = (target.GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = target.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                // As Unity does: the script's exception is logged and the frame goes on.
                Print(e.GetType().Name + " in " + target.GetType().Name + "." + methodName + ": " + e.Message);
            }
        }
    }
}
