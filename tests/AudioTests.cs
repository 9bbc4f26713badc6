/*
 * Checks the audio scripts against sources that play on the unscaled clock. Volume sliders read
 * and then write a source's volume, and settings persist to a JSON file. Music is held muted for
 * about four seconds, an ambient sound plays by height, and a fall brings sound, mute and respawn.
 * Each test builds its objects directly, runs frames of 1/60 s and asserts on the sources' fields
 * and isPlaying.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AudioTests : EngineTest
{
    [Fact]
    public void VolumeSlidersStartAtTheVolumeAndSetIt()
    {
        AudioSlider audioSlider = Add<AudioSlider>("Music");
        audioSlider.audioSource = Source(1);
        audioSlider.audioSource.volume = 0.4f;
        audioSlider.volumeSlider = Add<Slider>("MusicVolume");
        soundslider menuSlider = Add<soundslider>("Music");
        AudioSource menuMusic = Source(1);
        Slider menuVolume = Add<Slider>("MusicVolume");
        // soundslider keeps these fields non-public, so reflection sets them before the first
        // frame, as AudioSlider's public fields are set above.
        typeof(soundslider).GetField("audioSource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menuSlider, menuMusic);
        typeof(soundslider).GetField("volumeSlider", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menuSlider, menuVolume);
        Run(1);
        Assert.Equal(0.4f, audioSlider.volumeSlider.value);
        // The menu slider starts at 1 because its source kept the default volume of 1.
        Assert.Equal(1f, menuVolume.value);
        audioSlider.volumeSlider.value = 0.3f;
        menuVolume.value = 0.2f;
        Assert.Equal(0.3f, audioSlider.audioSource.volume);
        Assert.Equal(0.2f, menuMusic.volume);
    }

    // A playerpref on the menu's Volume and Sensitivity sliders, set before its Awake as a scene would
    static playerpref Settings()
    {
        GameObject menu = new GameObject("Settings");
        menu.SetActive(false);
        playerpref settings = menu.AddComponent<playerpref>();
        settings.volumeSlider = Add<Slider>("Volume");
        settings.sensitivitySlider = Add<Slider>("Sensitivity");
        menu.SetActive(true);
        return settings;
    }

    [Fact]
    public void SettingsDefaultToOneAndComeBackAfterSliderChangesAndQuitting()
    {
        string file = Path.Combine(folder, "settings.json");
        playerpref first = Settings();
        Assert.Equal(1f, first.volumeSlider.value);
        Assert.Equal(1f, first.sensitivitySlider.value);
        // No file exists until a setting changes, so defaults alone are not written.
        Assert.False(File.Exists(file));
        first.volumeSlider.value = 0.3f;
        Assert.Equal("{\"volume\":0.3,\"sensitivity\":1}", File.ReadAllText(file));
        // The file is deleted after the slider wrote it, so a file present after Quit must have
        // been written by quitting itself.
        File.Delete(file);
        Engine.Quit();
        Assert.True(File.Exists(file));

        Engine.Reset();
        playerpref second = Settings();
        Assert.Equal(0.3f, second.volumeSlider.value);
        Assert.Equal(1f, second.sensitivitySlider.value);
    }

    [Fact]
    public void MusicKeepsPitchIsMutedForFourSecondsAndPlaysAboveThreshold()
    {
        AudioSource music = Source(100);
        music.pitch = 2;
        music.gameObject.AddComponent<musiccontrol>().musicSource = music;
        music.gameObject.AddComponent<MuteAudioOnLoad>().audioSourceToMute = music;
        PlayAudioOnYPosition ambient = Add<PlayAudioOnYPosition>("Player");
        ambient.audioSource = Source(1);
        Run(1);
        Assert.Equal(1f, music.pitch);
        Assert.True(music.ignoreListenerPause && music.mute && ambient.audioSource.isPlaying);
        // Play() on a source with no clip and no loop sets its end to the current time, so
        // isPlaying would turn false; staying true on the next frame shows the sound was not
        // restarted.
        ambient.audioSource.clip = null; // a restart would end it
        Run(1);
        Assert.True(ambient.audioSource.isPlaying);
        // 232 frames in all is about 3.87 s, still muted; 20 more make 252 frames, about 4.2 s, by
        // which the mute has ended.
        Run(230);
        Assert.True(music.mute);
        Run(20);
        Assert.False(music.mute);
        // At y = -11 the player is below the height at which the ambient sound plays, so it stops.
        ambient.transform.position = new Vector3(0, -11, 0);
        Run(1);
        Assert.False(ambient.audioSource.isPlaying);
    }

    [Fact]
    public void FallingPlayerIsRespawnedAfterTheFallSoundWithMusicMutedMeanwhile()
    {
        GameObject ground = new GameObject("Ground");
        // The ground box sits near the origin while the player starts at x = 10, past its edge, so
        // the player falls.
        ground.AddComponent<BoxCollider>().transform.position = new Vector3(0, -0.5f, 0);
        FallRespawnManager manager = Add<FallRespawnManager>("GameManager");
        manager.playerCharacter = Add<Rigidbody>("Player").gameObject;
        manager.playerCharacter.transform.position = new Vector3(10, 0, 0);
        manager.spawnPoint = new GameObject("SpawnPoint").transform;
        manager.fallAudioSource = Source(1);
        manager.respawnAudioSource = Source(1);
        manager.audioSourceToMute = Source(100);
        Run(1);
        Assert.True(manager.respawnAudioSource.isPlaying);
        Run(40);
        Assert.True(manager.audioSourceToMute.mute && manager.fallAudioSource.isPlaying);
        // After 101 frames, about 1.7 s, the player is at the spawn point with no velocity, and
        // the music stays muted while the respawn clip plays.
        Run(60);
        Assert.Equal(Vector3.zero, manager.playerCharacter.transform.position);
        Assert.Equal(Vector3.zero, manager.playerCharacter.GetComponent<Rigidbody>().linearVelocity);
        Assert.True(manager.audioSourceToMute.mute && manager.respawnAudioSource.isPlaying);
        Run(60);
        // Another second later the mute has ended.
        Assert.False(manager.audioSourceToMute.mute);
    }
}
