/*
 * Checks scripts that load scenes, registered with SceneManager.AddScene and counted through
 * loads. A restart saves settings and reloads, and a fall detector waits for its clips, then
 * outlives the reload until its restart clip ends. An out-of-bounds check reloads by build index,
 * a menu button loads the game, and an exit button quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : EngineTest
{
    int loads;

    // Registers a scene that counts its loads and loads it
    void Load(string name, Action create = null)
    {
        SceneManager.AddScene(name, () =>
        {
            loads++;
            create?.Invoke();
        });
        SceneManager.LoadScene(name);
        // LoadScene only marks the scene as pending, so a frame must run for the scene to be
        // created.
        Run(1);
    }

    [Theory]
    [InlineData(null, "{\"musicVolume\":0,\"sfxVolume\":0,\"sensitivity\":0}")]
    [InlineData("{\"musicVolume\":0.5}", "{\"musicVolume\":0.5,\"sfxVolume\":0,\"sensitivity\":0}")]
    public void RestartSavesSettingsReloadsTheSceneAndResumes(string saved, string expected)
    {
        string file = Path.Combine(folder, "gamesettings.dat");
        if (saved != null) File.WriteAllText(file, saved);
        Load("game", () => Add<GameRestart>());
        Run(1);
        // The GameRestart was created by the scene, so it is found by the default name "Object"
        // that Add gives.
        GameRestart restart = Engine.objects.Single(o => o.name == "Object").GetComponent<GameRestart>();
        restart.PauseGame();
        restart.RestartGame();
        Run(1);
        Assert.Equal(expected, File.ReadAllText(file));
        // There are two loads: the first from Load and the reload from RestartGame.
        Assert.Equal(2, loads);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FallDetectorWaitsItsClipsReloadsAndIsDestroyedAfterTheRestartClip()
    {
        Load("level", () => Add<FallDetector>("Player").audioSource = Source(0));
        // The music is created after the scene loaded, so it belongs to that scene.
        AudioSource music = Source(100);
        music.Play();
        FallDetector detector = Engine.objects[0].GetComponent<FallDetector>();
        detector.fallAudioClip = new AudioClip { length = 1 };
        detector.restartAudioClip = new AudioClip { length = 1 };
        detector.audioSourcesToStop.Add(music);
        detector.transform.position = new Vector3(0, -11, 0);
        // The fall clip alone takes 60 frames; the reload arrives between frame 80 and frame 110,
        // about 1.33 to 1.83 s.
        Run(80);
        Assert.Equal(1, loads); // the fall clip, then restartDelay
        Assert.True(music.isPlaying);
        Run(30);
        Assert.Equal(2, loads);
        Assert.False(music.isPlaying);
        // The detector survived the reload that removed the scene's other objects, and it is gone
        // once the one-second restart clip ends.
        Assert.Contains(detector.gameObject, Engine.objects);
        Run(60);
        Assert.DoesNotContain(detector.gameObject, Engine.objects);

        // The reloaded scene's detector, without clips, falls too: only the next one stays
        FallDetector next = Engine.objects[0].GetComponent<FallDetector>();
        // next is the reloaded scene's Player, first in Engine.objects once the old detector is
        // gone, because Add creates it before Source(0) runs.
        next.transform.position = new Vector3(0, -11, 0);
        Run(1);
        Assert.Equal(3, loads);
        Assert.Single(Engine.objects, o => o.GetComponent<FallDetector>() != null);
    }

    [Fact]
    public void CharacterOutOfBoundsPlaysItsSoundAndReloadsByBuildIndex()
    {
        // "menu" takes build index 0 and is never loaded, so "level" has index 1.
        SceneManager.AddScene("menu", null);
        Load("level");
        CharacterOutOfBounds character = Add<CharacterOutOfBounds>("Player");
        character.restartSound = Source(1);
        character.transform.position = new Vector3(0, -11, 0);
        Run(1);
        Assert.True(character.restartSound.isPlaying);
        Assert.Equal(2, loads);
        // The reload stayed on index 1 instead of going to index 0.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void CharacterOutOfBoundsDoesNotRestartALoadInBounds()
    {
        Load("level", () => Add<CharacterOutOfBounds>("Player"));
        Run(2);
        // Starting at the origin, inside bounds, the player causes no reload over two frames.
        Assert.Equal(1, loads);
    }

    [Fact]
    public void PlayLoadsTheGameScene()
    {
        Load("menu", () => Add<sceneswitch>());
        // "game" is registered after the menu has loaded, so it takes the next build index.
        SceneManager.AddScene("game", () => { });
        Engine.objects[0].GetComponent<sceneswitch>().Swtich();
        Run(1);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ExitQuitsAndLogs()
    {
        Add<exit>().OnExitButtonClick();
        Assert.True(Application.isQuitting);
        Assert.Contains("Exit button clicked. Application.Quit() called.", log.ToString());
    }
}
