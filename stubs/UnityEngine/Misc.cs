// Stand-in for the Unity engine, not Unity's code: time, waits, logging, cursor, application, JSON, camera, animator and attributes.
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, unscaledTime, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    // Waits scaled time
    public class WaitForSeconds : CustomYieldInstruction
    {
        readonly float end;

        public WaitForSeconds(float seconds) => end = Time.time + seconds;

        public override bool keepWaiting => Time.time < end;
    }

    public class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;

        public override bool keepWaiting => predicate();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1, a = 1 };
    }

    // A renderer: draws nothing
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");

        // Host-facing: Quit was called; the host ends its loop after the frame
        public static bool isQuitting;

        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static void Quit() => isQuitting = true;
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Public fields and public properties are serialized, and private [SerializeField] fields
        /// are skipped; Unity's JsonUtility does the reverse for both.
        /// </summary>
        static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, fields);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5;
        public bool orthographic;

        public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Animator : Component
    {
        // Host-facing: the parameters that SetBool and SetTrigger set
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        /// <summary>
        /// A trigger stays true until it is set again, while Unity clears a trigger once a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class SerializeField : Attribute { }
}
