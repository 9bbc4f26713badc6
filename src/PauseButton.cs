using UnityEngine;
using UnityEngine.UI;

public class PauseButton : MonoBehaviour
{
    /// <summary>
    /// When false, Escape and the menu button only pause; unpausing needs UnpauseGame.
    /// </summary>
    public bool isToggle = true;  // Set to true if you want toggle behavior
    public GameObject menuUI;
    private bool isPaused = false;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isToggle)
            {
                TogglePause();
            }
            else
            {
                PauseGame();
            }
        }
    }

    public void TogglePause()
    {
        isPaused = !isPaused;

        if (isPaused)
            PauseGame();
        else
            UnpauseGame();
    }

    /// <summary>
    /// isPaused changes only in TogglePause; calling this directly leaves it as it was.
    /// </summary>
    public void PauseGame()
    {
        // Show your UI
        menuUI.SetActive(true);

        // Pause the game
        Time.timeScale = 0f;
    }

    public void UnpauseGame()
    {
        // Hide your UI
        menuUI.SetActive(false);

        // Resume the game
        Time.timeScale = 1f;
    }

    public void OnMenuButtonClicked()
    {
        if (isToggle)
            TogglePause();
        else
            PauseGame();
    }
}
