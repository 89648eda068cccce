// Stand-in for the engine's player loop: objects and behaviours in creation order, messages found by
// name, frames of 0.02 s, coroutines, deferred destroys and scene loads, and the device the host
// program describes. It is what the host program drives; it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>
        /// Each frame moves Time on by exactly this amount here, whereas in Unity a frame lasts as
        /// long as it takes.
        /// </summary>
        public const float DeltaTime = 0.02f;

        public static TextWriter Out = Console.Out;
        public static string DataPath = "data";
        public static int ScreenWidth = 1080;
        public static int ScreenHeight = 1920;
        public static float Dpi = 440;
        public static bool HasGyro = true;
        public static bool HasCamera = true;

        /// <summary>What the user does in the frame that runs next; touches and keys last one frame.</summary>
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>Taps on buttons and 3D objects, delivered after the frame's Starts and before its updates.</summary>
        public static readonly List<Action> Taps = new List<Action>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector3 Tilt = new Vector3(0, -1, 0);

        public static bool QuitRequested { get; private set; }
        public static int Frame { get; private set; }
        public static float Time => Frame * DeltaTime;
        public static Scene ActiveScene { get; private set; } = new Scene("", -1);

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Behaviour> Behaviours = new List<Behaviour>();
        private static readonly List<Coroutine> Routines = new List<Coroutine>();
        private static readonly List<(UnityEngine.Object target, float at)> Doomed = new List<(UnityEngine.Object, float)>();
        private static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();
        private static List<Behaviour> _building;
        private static (int index, AsyncOperation operation)? _load;
        private static bool _endOfFrame;

        public static void Print(string line) => Out.WriteLine(line);

        public static void RegisterScene(string name, Action build) => Scenes.Add((name, build));

        /// <summary>Scene objects that are not destroyed, in creation order; assets and hidden ones left out.</summary>
        public static IEnumerable<GameObject> Live()
            => Objects.Where(g => !g.Destroyed && !g.Hidden && !g.IsAsset).ToList();

        /// <summary>A prefab: made outside every scene, it gets no messages and is never found.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { AssetRoot = true };

        /// <summary>An object of the engine's own that no lookup finds and no load destroys.</summary>
        public static GameObject HiddenObject(string name) => new GameObject(name) { Hidden = true, Kept = true };

        internal static void Register(Behaviour b)
        {
            Behaviours.Add(b);
            _building?.Add(b);
        }

        internal static void Added(Behaviour b)
        {
            Register(b);
            if (b.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void Wake(Behaviour b)
        {
            if (_building != null || b.Destroyed || b.gameObject.IsAsset) return;
            if (!b.Awoken)
            {
                b.Awoken = true;
                Send(b, "Awake");
            }
            if (!b.Destroyed && !Marked(b) && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Activated(GameObject go)
        {
            foreach (var b in Subtree(go).Where(g => g.activeInHierarchy).SelectMany(g => g.Components).OfType<Behaviour>().ToList())
            {
                Wake(b);
            }
        }

        internal static void Deactivated(GameObject go)
        {
            // No OnDisable is sent when an object is deactivated or destroyed in this stub; only
            // the coroutines of its components stop. Unity sends OnDisable to every enabled
            // behaviour in both cases.
            var gone = Subtree(go).SelectMany(g => g.Components).ToList();
            foreach (var r in Routines.Where(r => gone.Contains(r.Owner))) r.Done = true;
        }

        /// <summary>Whether the behaviour or an object above it waits to be destroyed this frame.</summary>
        private static bool Marked(Behaviour b)
        {
            for (var t = b.transform; t != null; t = t.parent)
            {
                if (t.gameObject.Doomed) return true;
            }
            return b.Doomed;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
            => new[] { go }.Concat(go.transform.Children.SelectMany(c => Subtree(c.gameObject)));

        public static void Destroy(UnityEngine.Object target, float t)
        {
            if (t <= 0) target.Doomed = true;
            Doomed.Add((target, Time + t));
        }

        private static void DestroyNow(UnityEngine.Object target)
        {
            if (target.Destroyed) return;
            if (target is GameObject go)
            {
                foreach (var g in Subtree(go).ToList())
                {
                    foreach (var c in g.Components.ToList()) DestroyNow(c);
                    g.Destroyed = true;
                }
                go.transform.parent?.Children.Remove(go.transform);
                Objects.RemoveAll(o => o.Destroyed);
                return;
            }
            if (target is Behaviour b)
            {
                if (b.Awoken) Send(b, "OnDestroy");
                Behaviours.Remove(b);
                foreach (var r in Routines.Where(r => r.Owner == (object)b)) r.Done = true;
            }
            target.Destroyed = true;
            if (target is Component c2 && !(c2 is Transform)) c2.gameObject.Components.Remove(c2);
        }

        // Messages ----------------------------------------------------------------------------

        private static MethodInfo Find(Type type, string message, int arguments)
        {
            if (Messages.TryGetValue((type, message), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == arguments);
            }
            return Messages[(type, message)] = found;
        }

        /// <summary>Calls the message if the behaviour has it; an exception is printed and the frame goes on.</summary>
        public static object Send(Behaviour b, string message, params object[] arguments)
        {
            var method = Find(b.GetType(), message, arguments.Length);
            if (method == null) return null;
            try
            {
                var result = method.Invoke(b, arguments);
                // Any message whose method returns an IEnumerator runs as a coroutine here; in
                // Unity only Start and some event messages may be coroutines, and Awake or Update
                // is not run as one.
                if (result is IEnumerator routine && b is MonoBehaviour mono) mono.StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        public static void Report(Exception e) => Print("exception: " + e.GetType().Name + ": " + e.Message);

        /// <summary>Sends the message to every live behaviour of the scenes.</summary>
        public static void Broadcast(string message, params object[] arguments)
        {
            foreach (var b in Behaviours.ToList().Where(Running)) Send(b, message, arguments);
        }

        private static bool Running(Behaviour b)
            => !b.Destroyed && b.Awoken && b.enabled && !b.gameObject.IsAsset && b.gameObject.activeInHierarchy;

        // Coroutines --------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Coroutine { Owner = owner, Body = body };
            Routines.Add(routine);
            Step(routine);
            return routine;
        }

        private static void Step(Coroutine routine)
        {
            try
            {
                if (!routine.Body.MoveNext())
                {
                    routine.Done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                routine.Done = true;
                Report(e);
                return;
            }
            routine.Frame = Frame;
            routine.Wait = routine.Body.Current;
            routine.Since = Time;
            routine.AtEnd = routine.Wait is WaitForEndOfFrame && !_endOfFrame;
        }

        private static bool Ready(Coroutine r, bool endOfFrame)
        {
            switch (r.Wait)
            {
                case WaitForEndOfFrame _:
                    return endOfFrame && (r.AtEnd || r.Frame < Frame);
                case WaitForSeconds w:
                    return !endOfFrame && r.Frame < Frame && Time >= r.Since + w.Seconds - 1e-4f;
                case Coroutine inner:
                    return !endOfFrame && inner.Done;
                default:
                    return !endOfFrame && r.Frame < Frame;
            }
        }

        private static void RunRoutines(bool endOfFrame)
        {
            _endOfFrame = endOfFrame;
            foreach (var r in Routines.ToList())
            {
                if (r.Done) continue;
                if (r.Owner.Destroyed || !r.Owner.gameObject.activeInHierarchy) r.Done = true;
                else if (Ready(r, endOfFrame)) Step(r);
            }
            Routines.RemoveAll(r => r.Done);
            _endOfFrame = false;
        }

        // Frames and scenes -------------------------------------------------------------------

        public static void RunFrame()
        {
            Frame++;
            foreach (var b in Behaviours.ToList().Where(b => !b.Started && !Marked(b) && Running(b)))
            {
                b.Started = true;
                Send(b, "Start");
            }
            foreach (var tap in Taps.ToList())
            {
                try
                {
                    tap();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
            // FixedUpdate runs exactly once per frame here because frames have a fixed length;
            // Unity runs it zero or more times per frame to keep pace with its fixed timestep.
            Broadcast("FixedUpdate");
            // The loop sends no LateUpdate, whereas Unity calls it after every frame's Updates.
            foreach (var b in Behaviours.ToList().Where(b => b.Started && Running(b))) Send(b, "Update");
            RunRoutines(false);
            RunRoutines(true);
            DestroyDue();
            Touches.Clear();
            Keys.Clear();
            Taps.Clear();
            if (_load is var (index, operation) && (operation == null || operation.allowSceneActivation && operation.Frame < Frame))
            {
                _load = null;
                LoadNow(index);
            }
        }

        public static int SceneIndex(string name) => Scenes.FindIndex(s => s.name == name);

        /// <summary>Asks for a load at the end of a frame; an unknown scene is printed and ignored.</summary>
        internal static AsyncOperation RequestLoad(int index, string name, bool async)
        {
            var operation = new AsyncOperation { Frame = Frame };
            if (!Registered(index))
            {
                Print("no scene " + name);
                return operation;
            }
            _load = (index, async ? operation : null);
            return operation;
        }

        private static bool Registered(int index) => index >= 0 && index < Scenes.Count && Scenes[index].build != null;

        /// <summary>Loads the scene at once; an unknown one is printed and ignored.</summary>
        public static void LoadNow(string name)
        {
            if (Registered(SceneIndex(name))) LoadNow(SceneIndex(name));
            else Print("no scene " + name);
        }

        public static void LoadNow(int index)
        {
            var old = ActiveScene;
            foreach (var go in Objects.Where(g => g.transform.parent == null && !g.Kept && !g.IsAsset).ToList()) DestroyNow(go);
            Doomed.RemoveAll(d => d.target.Destroyed);
            if (old.buildIndex >= 0) SceneManager.RaiseUnloaded(old);
            ActiveScene = new Scene(Scenes[index].name, index);
            Print("scene " + ActiveScene.name);
            _building = new List<Behaviour>();
            try
            {
                Scenes[index].build();
            }
            finally
            {
                var built = _building;
                _building = null;
                foreach (var b in built.Where(b => b.gameObject.activeInHierarchy)) Wake(b);
            }
            SceneManager.RaiseLoaded(ActiveScene);
            DestroyDue();
        }

        /// <summary>Destroys what is due, as at the end of a frame; a load ends its frame too.</summary>
        private static void DestroyDue()
        {
            foreach (var d in Doomed.Where(d => d.at <= Time + 1e-4f).ToList())
            {
                Doomed.Remove(d);
                DestroyNow(d.target);
            }
        }

        public static void Quit()
        {
            // The loop keeps running after this and the host reads QuitRequested; Unity ends the
            // player and sends OnDestroy as it tears objects down, which this stub does not.
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            Print("quit");
            QuitRequested = true;
        }
    }
}
