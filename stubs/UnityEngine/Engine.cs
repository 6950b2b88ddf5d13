// The engine's own side of the Unity stand-in: loads a scene built in code, runs frames (Start,
// physics and triggers, Update, coroutines, deferred Destroy), delivers touches and the back key,
// and resets the world. The example program and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Unity's frame time varies with the frame rate. Here every frame lasts this fixed 0.02
        /// seconds, and so does Time.deltaTime at a time scale of 1.
        /// </summary>
        public const float Step = 0.02f;
        public static readonly List<string> Output = new List<string>();
        public static bool Loading { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static string SceneName { get; private set; }
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal static double Now;
        internal static KeyCode? Key;
        private static int FrameCount;
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<Object> ToDestroy = new List<Object>();
        private static HashSet<(int, int)> Touching = new HashSet<(int, int)>();
        private static GameObject Pressed;
        private static Vector2 LastPoint;
        private static readonly MainThread Main = new MainThread();

        public static void Print(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        public static GameObject Prefab(GameObject template)
        {
            template.Template = true;
            return template;
        }

        // Objects of the running scene, in the order they were made.
        public static List<GameObject> Live()
        {
            return All.Where(g => g.Live).ToList();
        }

        // Live objects that are active, with their parents.
        internal static List<GameObject> Active()
        {
            return All.Where(g => g.Live && g.activeInHierarchy).ToList();
        }

        /// <summary>
        /// Unity's SceneManager.LoadScene finishes the load in a later frame. This call instead
        /// tears down the old scene, builds and awakes the new one, and raises sceneLoaded at once,
        /// before it returns.
        /// </summary>
        public static void LoadScene(string name, Action build)
        {
            RunOnMain(() =>
            {
                foreach (GameObject root in All.Where(g => g.transform.parent == null && !g.KeptOnLoad).ToList())
                    Kill(root);
                SceneName = name;
                Loading = true;
                try { build(); }
                finally { Loading = false; }
                foreach (GameObject root in Live().Where(g => g.transform.parent == null))
                    AwakeAll(root);
                SceneManager.Loaded(name);
            });
        }

        public static void Reset()
        {
            RunOnMain(() => All.Where(g => g.transform.parent == null).ToList().ForEach(Kill));
            All.Clear();
            Coroutines.Clear();
            ToDestroy.Clear();
            Touching.Clear();
            Output.Clear();
            Now = 0;
            FrameCount = 0;
            Time.timeScale = 1;
            QuitRequested = false;
            Key = null;
            Pressed = null;
            SceneManager.Clear();
            Social.Active = null;
            PlayerPrefs.Load();
            Firebase.Messaging.FirebaseMessaging.Clear();
            AdsController.Instance = new AdsController();
        }

        public static void Run(float seconds)
        {
            for (float elapsed = 0; elapsed < seconds - 0.001f; elapsed += Step)
                Frame();
        }

        public static void PressBack()
        {
            Key = KeyCode.Escape;
            Frame();
            Key = null;
        }

        public static void PointerDown(Vector2 point)
        {
            Frame(() =>
            {
                LastPoint = point;
                // The topmost raycast target: the last made object with an Image or a handler.
                Pressed = Active().LastOrDefault(g => g.Components.Any(c => c is IEventSystemHandler || (c is Image && ((Image)c).raycastTarget)));
                Deliver<IPointerDownHandler>(h => h.OnPointerDown(Data()));
            });
        }

        public static void Drag(Vector2 point)
        {
            Frame(() =>
            {
                LastPoint = point;
                Deliver<IDragHandler>(h => h.OnDrag(Data()));
            });
        }

        public static void PointerUp()
        {
            Frame(() =>
            {
                Deliver<IPointerUpHandler>(h => h.OnPointerUp(Data()));
                Pressed = null;
            });
        }

        private static PointerEventData Data()
        {
            return new PointerEventData { position = LastPoint };
        }

        // The event goes to the nearest handler on the pressed object or its parents.
        private static void Deliver<T>(Action<T> call) where T : class
        {
            for (GameObject g = Pressed; g != null && g.Live; g = g.transform.parent == null ? null : g.transform.parent.gameObject)
            {
                T handler = g.GetComponent<T>();
                if (handler != null)
                {
                    Safely(() => call(handler));
                    return;
                }
            }
        }

        // One frame: the input, Start, physics and triggers, Update, coroutines, then Destroy.
        public static void Frame(Action input = null)
        {
            FrameCount++;
            Now += Time.deltaTime;
            RunOnMain(() =>
            {
                if (input != null)
                    Safely(input);
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (b.Awoken && !b.Started && !b.Destroyed && b.gameObject.activeInHierarchy)
                    {
                        b.Started = true;
                        Send(b, "Start");
                    }
                }
                Physics();
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (b.Started && !b.Destroyed && b.gameObject.activeInHierarchy)
                        Send(b, "Update");
                }
                foreach (Coroutine co in Coroutines.ToList())
                {
                    if (co.Owner == null || !co.Owner.gameObject.activeInHierarchy)
                        co.Done = true;
                    else if (!co.Done && FrameCount > co.YieldFrame && Now >= co.ResumeAt - 0.0001)
                        Advance(co);
                }
                Coroutines.RemoveAll(c => c.Done);
                while (ToDestroy.Count > 0)
                {
                    List<Object> batch = ToDestroy.ToList();
                    ToDestroy.Clear();
                    batch.ForEach(Kill);
                }
            });
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(g => g.Components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Unlike Unity's 2D physics, bodies only move by their velocity, with no gravity and no
        /// collision response, and contacts are checked once per frame rather than on a fixed step.
        /// Any overlapping pair raises OnTriggerEnter2D even without a Rigidbody2D, which Unity
        /// requires. OnTriggerStay2D and OnTriggerExit2D are never sent.
        /// </summary>
        private static void Physics()
        {
            List<GameObject> active = Active();
            foreach (Rigidbody2D body in active.SelectMany(g => g.Components.OfType<Rigidbody2D>()))
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            List<Collider2D> boxes = active.SelectMany(g => g.Components.OfType<Collider2D>()).ToList();
            HashSet<(int, int)> touching = new HashSet<(int, int)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (boxes[i].Overlaps(boxes[j]))
                    {
                        var key = (boxes[i].GetInstanceID(), boxes[j].GetInstanceID());
                        touching.Add(key);
                        if (!Touching.Contains(key))
                            entered.Add((boxes[i], boxes[j]));
                    }
                }
            }
            Touching = touching;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                // A box turned off by an earlier contact of this step takes no more.
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    a.gameObject.Components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter2D", b));
                    b.gameObject.Components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter2D", a));
                }
            }
        }

        // Messages are found by name, whatever their access, the most derived first.
        private static void Send(MonoBehaviour target, string message, params object[] args)
        {
            for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    Safely(() => method.Invoke(target, args));
                    return;
                }
            }
        }

        // As in Unity, an exception in a script is written out and the game goes on.
        private static void Safely(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Print("Exception: " + e);
            }
        }

        /// <summary>
        /// The engine sends only Awake, Start, Update, OnTriggerEnter2D and OnDestroy to scripts,
        /// so unlike Unity, OnEnable and OnDisable never reach a script.
        /// </summary>
        internal static void AwakeAll(GameObject root)
        {
            if (Loading || !root.Live)
                return;
            foreach (GameObject g in root.Tree().Where(g => g.activeInHierarchy).ToList())
            {
                foreach (MonoBehaviour b in g.Components.OfType<MonoBehaviour>().Where(b => !b.Awoken).ToList())
                {
                    b.Awoken = true;
                    Send(b, "Awake");
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner == null || !owner.gameObject.activeInHierarchy)
                return null;
            Coroutine co = new Coroutine { Owner = owner, Routine = routine };
            Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in Coroutines.Where(c => c.Owner == owner))
                co.Done = true;
        }

        private static void Advance(Coroutine co)
        {
            bool more = false;
            Safely(() => more = co.Routine.MoveNext());
            co.Done = !more;
            // Only WaitForSeconds delays the routine. Any other yielded value, even a nested
            // IEnumerator or a Coroutine, resumes it on the next frame, where Unity would wait for
            // the nested routine to finish.
            WaitForSeconds wait = more ? co.Routine.Current as WaitForSeconds : null;
            co.YieldFrame = FrameCount;
            co.ResumeAt = wait == null ? Now : Now + wait.Seconds;
        }

        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool loading = Loading;
            Loading = true;
            GameObject copy = Copy(source, map);
            Loading = loading;
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent);
            if (position.HasValue)
                copy.transform.position = position.Value;
            if (rotation.HasValue)
                copy.transform.rotation = rotation.Value;
            AwakeAll(copy);
            return (T)map[original];
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.Components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType(), false);
            foreach (Transform child in source.transform.Children)
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        // Serialized fields (public or [SerializeField]) are copied; references into the original
        // point into the copy.
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// Only Object references and arrays of them are remapped. Any other reference, such as a
        /// List or a plain serializable class, is shared by the original and the copy, whereas
        /// Unity's Instantiate gives the copy its own deep copy.
        /// </summary>
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object found;
            if (value is Object && map.TryGetValue((Object)value, out found))
                return found;
            Array array = value as Array;
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object target, bool now)
        {
            if (target == null)
                return;
            if (now)
                Kill(target);
            else if (!ToDestroy.Contains(target))
                ToDestroy.Add(target);
        }

        // Children go with their parent; OnDestroy reaches the scripts that had their Awake.
        private static void Kill(Object target)
        {
            if (target.Destroyed)
                return;
            GameObject go = target as GameObject;
            List<GameObject> tree = go is object ? go.Tree().ToList() : new List<GameObject>();
            List<Component> parts = go is object ? tree.SelectMany(g => g.Components).ToList() : new List<Component> { (Component)target };
            foreach (MonoBehaviour b in parts.OfType<MonoBehaviour>().Where(b => b.Awoken))
                Send(b, "OnDestroy");
            parts.ForEach(c => c.Destroyed = true);
            tree.ForEach(g => { g.Destroyed = true; All.Remove(g); });
            if (go is object)
                go.transform.SetParent(null);
            else
                ((Component)target).Owner.Components.Remove((Component)target);
        }

        private static void RunOnMain(Action action)
        {
            Task task = new Task(action);
            task.Start(Main);
            Main.RunAll();
            if (task.IsFaulted)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(task.Exception.InnerException).Throw();
        }

        // Runs the engine's work as tasks, so that a continuation the scripts add (ContinueWith)
        // comes back to this thread in the same frame, as Unity's main thread dispatcher does.
        private class MainThread : TaskScheduler
        {
            private readonly Queue<Task> Queue = new Queue<Task>();

            protected override void QueueTask(Task task) { Queue.Enqueue(task); }

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) { return false; }

            protected override IEnumerable<Task> GetScheduledTasks() { return Queue; }

            internal void RunAll()
            {
                while (Queue.Count > 0)
                    TryExecuteTask(Queue.Dequeue());
            }
        }
    }
}
