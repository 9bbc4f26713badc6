// Stand-in for the Unity engine, not Unity's code: scenes that the host registers in build order, each the code that creates its objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>
    /// Only Single exists here; Unity's LoadSceneMode also has Additive.
    /// </summary>
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static readonly List<(string name, Action create)> scenes = new();
        static Scene active;
        static int pending = -1;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // Host-facing: the next scene in build order
        public static void AddScene(string name, Action create) => scenes.Add((name, create));

        public static Scene GetActiveScene() => active;

        // The load happens at the end of the frame
        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build.");
            else pending = index;
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene(scenes.ElementAtOrDefault(sceneBuildIndex).name);

        internal static void LoadPending()
        {
            if (pending < 0) return;
            Engine.objects.Where(o => !o.kept).ToList().ForEach(Engine.Remove);
            active = new Scene { name = scenes[pending].name, buildIndex = pending };
            pending = -1;
            scenes[active.buildIndex].create();
            // The scene's new sources that play on awake
            Engine.objects.Where(o => !o.kept && o.activeSelf).SelectMany(o => o.components.OfType<AudioSource>()).Where(s => s.playOnAwake).ToList().ForEach(s => s.Play());
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            scenes.Clear();
            sceneLoaded = null;
            active = default;
            pending = -1;
        }
    }
}
