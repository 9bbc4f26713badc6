/*
 * Pauses and resumes the game by setting the global time scale, toggled with Escape or through
 * TogglePause. isPaused mirrors the time scale so the current state can be queried.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
    private bool isPaused = false;

    void Update()
    {
        // Check for the Esc key press
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TogglePause();
        }
    }

    public void TogglePause()
    {
        if (isPaused)
        {
            ResumeGame();
        }
        else
        {
            PauseGame();
        }
    }

    void PauseGame()
    {
        Time.timeScale = 0f;
        isPaused = true;
    }

    void ResumeGame()
    {
        Time.timeScale = 1f;
        isPaused = false;
    }

    // Returns whether the game is paused
    public bool IsGamePaused()
    {
        // The value reflects only this script's own toggles, not time-scale changes made
        // elsewhere.
        return isPaused;
    }
}
