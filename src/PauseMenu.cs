using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public GameObject pausePanel;
    private bool isPaused;

    void Start()
    {
        // Ensure the game starts in an unpaused state
        Time.timeScale = 1f;
        // timeScale persists across scene loads, so it is reset here in case a reload happened
        // while paused.
        isPaused = false;

        // Start with panel hidden
        if (pausePanel != null)
        {
            pausePanel.SetActive(false);
        }
        else
        {
            Debug.LogError("PauseMenu: pausePanel is not assigned in the Inspector!");
        }
    }

    void Update()
    {
        // Check if the Escape key was pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TogglePause();
        }
    }

    void TogglePause()
    {
        // Without a panel the toggle does nothing, so timeScale and isPaused stay in step.
        if (pausePanel == null)
        {
            Debug.LogError("PauseMenu: pausePanel is not assigned in the Inspector!");
            return;
        }

        isPaused = !isPaused;

        // Toggle panel visibility
        pausePanel.SetActive(isPaused);

        // Toggle game time
        Time.timeScale = isPaused ? 0f : 1f;

        // Debug logging
        Debug.Log(isPaused ? "Paused and panel shown." : "Resumed and panel hidden.");
    }
}
