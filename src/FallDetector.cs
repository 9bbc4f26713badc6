/*
 * Restarts the scene when this object drops below a height. It first plays a fall clip and waits
 * for it to finish, plus an optional delay. It then stops the listed sources, plays a restart clip
 * and reloads. The object survives scene loads so the restart clip keeps sounding across the
 * reload. A static flag, shared by every instance, marks the restart clip as still playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class FallDetector : MonoBehaviour
{
    [Header("Fall Detection")]
    public float fallThreshold = -10f;

    [Header("Audio")]
    public AudioSource audioSource;
    public AudioClip fallAudioClip;
    public AudioClip restartAudioClip;

    [Header("Audio Sources to Stop During Restart")]
    public List<AudioSource> audioSourcesToStop = new List<AudioSource>();

    [Header("Game Restart")]
    public float restartDelay = 0.5f;

    private bool hasFallen = false;
    private static bool isRestartSoundPlaying = false;

    private void Awake()
    {
        // Surviving the reload keeps this object's audio source and coroutines alive while the new
        // scene loads.
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        // A fresh instance clears a leftover flag when its own source is silent.
        if (isRestartSoundPlaying && audioSource != null && !audioSource.isPlaying)
        {
            isRestartSoundPlaying = false;
        }
    }

    private void Update()
    {
        // hasFallen makes the fall handling run once per instance, even while the object keeps
        // falling.
        if (!hasFallen && transform.position.y < fallThreshold)
        {
            OnCharacterFell();
        }
    }

    private void OnCharacterFell()
    {
        hasFallen = true;

        if (audioSource != null && fallAudioClip != null)
        {
            audioSource.PlayOneShot(fallAudioClip);
            StartCoroutine(RestartGameAfterAudio());
        }
        else
        {
            StartCoroutine(RestartGameWithSound());
        }
    }

    private IEnumerator RestartGameAfterAudio()
    {
        // Example: a 2 s fall clip and a 0.5 s delay start the restart 2.5 s after the fall.
        yield return new WaitForSeconds(fallAudioClip.length);

        if (restartDelay > 0)
        {
            yield return new WaitForSeconds(restartDelay);
        }

        StartCoroutine(RestartGameWithSound());
    }

    private IEnumerator RestartGameWithSound()
    {
        StopOtherAudioSources();

        if (audioSource != null && restartAudioClip != null)
        {
            isRestartSoundPlaying = true;
            audioSource.PlayOneShot(restartAudioClip);

            // Waiting 0.1 s lets the restart clip begin before the scene load is requested.
            yield return new WaitForSeconds(0.1f);
        }

        RestartGame();
    }

    private void StopOtherAudioSources()
    {
        foreach (AudioSource source in audioSourcesToStop)
        {
            if (source != null && source.isPlaying)
            {
                source.Stop();
            }
        }
    }

    private void RestartGame()
    {
        if (isRestartSoundPlaying)
        {
            // The monitor runs on this persisting object, so it outlives the reload and destroys
            // the object when the clip ends.
            StartCoroutine(MonitorRestartSoundCompletion());
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the load call below still runs.
            Destroy(gameObject);
        }

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    private IEnumerator MonitorRestartSoundCompletion()
    {
        if (restartAudioClip != null)
        {
            yield return new WaitForSeconds(restartAudioClip.length);
        }

        isRestartSoundPlaying = false;
        Destroy(gameObject);
    }
}
