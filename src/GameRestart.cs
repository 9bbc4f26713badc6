using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

public class GameRestart : MonoBehaviour
{
    private bool isGamePaused = false; // Track if the game is paused
    private GameSettings gameSettings;

    private void Start()
    {
        // Settings load on start so RestartGame has values to save.
        LoadSettings();
    }

    // Call this function to restart the level
    public void RestartGame()
    {
        // Save the settings before restarting
        SaveSettings();

        // Reset necessary game state
        ResetGameState();

        // Reload the current scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        // Resume the game if it was paused
        ResumeGame();
    }

    // Reset any game state variables that need to be reset on level restart
    private void ResetGameState()
    {
    }

    // Function to pause the game
    public void PauseGame()
    {
        isGamePaused = true;
        Time.timeScale = 0f; // Stop the game by setting time scale to 0
    }

    // Function to resume the game
    public void ResumeGame()
    {
        // RestartGame calls this after LoadScene; the load completes later, so the timeScale reset
        // still runs.
        isGamePaused = false;
        Time.timeScale = 1f; // Resume the game by setting time scale back to 1
    }

    // Function to toggle between pause and resume
    public void TogglePause()
    {
        if (isGamePaused)
        {
            ResumeGame();
        }
        else
        {
            PauseGame();
        }
    }

    // Function to save the game settings to a file
    private void SaveSettings()
    {
        string json = JsonUtility.ToJson(gameSettings);
        // Each save overwrites the whole file.
        File.WriteAllText(Application.persistentDataPath + "/gamesettings.dat", json);
    }

    // Function to load the game settings from a file
    private void LoadSettings()
    {
        if (File.Exists(Application.persistentDataPath + "/gamesettings.dat"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/gamesettings.dat");

            // Load settings data
            gameSettings = JsonUtility.FromJson<GameSettings>(json);
            // If parsing gives null, defaults are used, so gameSettings is set after loading;
            // malformed JSON throws first.
            if (gameSettings == null)
            {
                gameSettings = new GameSettings();
            }
        }
        else
        {
            // If no saved settings found, set to default values
            gameSettings = new GameSettings();
        }
    }
}

/// <summary>
/// Serializable so JsonUtility writes the public fields; a new instance starts with every value at
/// zero.
/// </summary>
[System.Serializable]
public class GameSettings
{
    public float musicVolume; // Music volume
    public float sfxVolume;   // SFX volume
    public float sensitivity; // Sensitivity
}
