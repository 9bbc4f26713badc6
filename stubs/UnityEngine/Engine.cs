// Stand-in for the Unity engine, not Unity's code: the host's frame loop, with coroutines and Invoke timers.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // Host-facing: the start and the tests create objects and run frames through it
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> timers = new();
        static float fixedTime;

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            coroutines.Clear();
            timers.Clear();
            fixedTime = Time.time = Time.unscaledTime = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            Input.wasHeld.Clear();
            Input.axes.Clear();
            SceneManager.Reset();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Application.isQuitting = false;
        }

        // One frame of the given length in seconds
        public static void Frame(float seconds)
        {
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // Coroutines here keep running on a deactivated object while it is in objects, unlike
            // Unity, which stops them when the GameObject is deactivated.
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Send("FixedUpdate");
                Physics.Simulate();
            }
            Send("Update");
            foreach (var coroutine in coroutines.ToList())
            {
                bool waiting = coroutine.routine.Current is CustomYieldInstruction wait && wait.keepWaiting;
                if (!objects.Contains(coroutine.owner.gameObject) || !waiting && !Step(coroutine.routine))
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (var timer in timers.Where(t => Time.time >= t.due).ToList())
            {
                timers.Remove(timer);
                if (objects.Contains(timer.owner.gameObject)) Call(timer.owner, timer.method);
            }
            Send("LateUpdate");
            doomed.ForEach(Remove);
            doomed.Clear();
            SceneManager.LoadPending();
            Input.wasHeld.Clear();
            Input.wasHeld.UnionWith(Input.held);
        }

        // OnApplicationQuit to every behaviour, when the host's loop ends
        public static void Quit() => Send("OnApplicationQuit");

        internal static void Remove(GameObject obj)
        {
            // Destroy ends in OnDisable only in this stub; OnDestroy is never called, unlike
            // Unity, which sends it.
            obj.SetActive(false);
            objects.Remove(obj);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awake)
            {
                behaviour.awake = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled) Call(behaviour, "OnEnable");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Step(routine)) coroutines.Add((owner, routine));
        }

        static List<MonoBehaviour> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awake).ToList();

        static void Send(string callback) => Live().ForEach(b => Call(b, callback));

        // Callbacks are found by name; an exception is logged and the frame goes on
        internal static void Call(MonoBehaviour behaviour, string callback, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Step(() => method?.Invoke(behaviour, args));
        }

        static bool Step(IEnumerator routine) => Step(() => routine.MoveNext());

        static bool Step(Func<object> action)
        {
            try
            {
                return action() is true;
            }
            catch (Exception e)
            {
                e = e is TargetInvocationException ? e.InnerException : e;
                Debug.LogError(e.GetType().Name + ": " + e.Message);
                return false;
            }
        }
    }
}
