using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine, with persistentDataPath in a temporary folder and the console captured
public abstract class EngineTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// The engine is static state, so it is reset for every test, and the assembly turns off
    /// parallel runs.
    /// </summary>
    protected EngineTest()
    {
        Engine.Reset();
        Application.persistentDataPath = folder;
        Console.SetOut(log);
    }

    public void Dispose() => Directory.Delete(folder, true);

    // Frames of 1/60 s with these keys held
    protected static void Run(int frames, params KeyCode[] keys)
    {
        // Keys count only for this call. A Run without a key between two Runs with it makes the
        // second a fresh press.
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(1 / 60f);
        }
    }

    protected static T Add<T>(string name = "Object") where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static AudioSource Source(float length)
    {
        AudioSource source = Add<AudioSource>("Audio");
        // Clip length is in seconds, and 60 frames make one second.
        source.clip = new AudioClip { length = length };
        return source;
    }
}
