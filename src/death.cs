using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterOutOfBounds : MonoBehaviour
{
    public AudioSource restartSound; // Assign an AudioSource for the restart sound

    void Update()
    {
        // Assuming the Y-coordinate -10 is the boundary for restarting
        if (transform.position.y < -10)
        {
            RestartGame();
        }
    }

    void RestartGame()
    {
        if (restartSound != null)
        {
            restartSound.Play(); // Play the restart sound before reloading the scene
        }

        // Reloads by build index, so the scene must be in the build settings.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    void OnEnable()
    {
        // Subscribe to the scene loaded event
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        // Unsubscribe from the scene loaded event
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // If the loaded scene is the active scene and the character is still out of bounds, restart the game again
        if (scene.buildIndex == SceneManager.GetActiveScene().buildIndex && transform.position.y < -10)
        {
            RestartGame();
        }
    }
}
