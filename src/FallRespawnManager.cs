/*
 * Handles falls by watching the player's vertical speed rather than its height. A fall mutes a
 * chosen source and plays the fall sound to its end. It then moves the player to the spawn point
 * with zero velocity, plays the respawn sound to its end and unmutes. The respawn sound also plays
 * once at startup.
 */
using UnityEngine;
using System.Collections;

public class FallRespawnManager : MonoBehaviour
{
    [Header("Character & Spawn Settings")]
    public GameObject playerCharacter;
    public Transform spawnPoint;
    public float fallThreshold = -5f;

    [Header("Audio Settings")]
    public AudioSource fallAudioSource;
    public AudioSource respawnAudioSource;
    public AudioSource audioSourceToMute;

    private Rigidbody playerRigidbody;
    private bool isFalling = false;

    void Start()
    {
        if (playerCharacter != null && spawnPoint != null)
        {
            // Update reads this Rigidbody every frame, so the player must have one.
            playerRigidbody = playerCharacter.GetComponent<Rigidbody>();
        }
        else
        {
            Debug.LogError("Player character or spawn point is not assigned!");
        }

        if (respawnAudioSource != null)
        {
            respawnAudioSource.Play();
        }
    }

    void Update()
    {
        // With threshold −5, a fall is detected once the player moves downward faster than 5 units
        // per second. isFalling stops a second coroutine from starting while one runs.
        if (!isFalling && playerRigidbody.linearVelocity.y < fallThreshold)
        {
            StartCoroutine(HandleFallAndRespawn());
        }
    }

    private IEnumerator HandleFallAndRespawn()
    {
        isFalling = true;

        if (audioSourceToMute != null)
        {
            audioSourceToMute.mute = true;
        }

        if (fallAudioSource != null)
        {
            fallAudioSource.Play();
            // Each wait resumes only after the clip stops, so the steps run one after another.
            yield return new WaitWhile(() => fallAudioSource.isPlaying);
        }

        if (playerCharacter != null && spawnPoint != null)
        {
            playerCharacter.transform.position = spawnPoint.position;
            // Clearing velocity keeps the downward speed from tripping the threshold again
            // straight after the respawn.
            playerRigidbody.linearVelocity = Vector3.zero;
        }

        if (respawnAudioSource != null)
        {
            respawnAudioSource.Play();
            yield return new WaitWhile(() => respawnAudioSource.isPlaying);
        }

        if (audioSourceToMute != null)
        {
            audioSourceToMute.mute = false;
        }

        isFalling = false;
    }
}
