using UnityEngine;
using UnityEngine.UI;

public class ResumeButton : MonoBehaviour
{
    public GameObject uiPanel; // The UI panel that appears when paused

    // Method to resume the game
    public void ResumeGame()
    {
        // Stateless, so callers pick pause or resume; uiPanel must be assigned first.
        uiPanel.SetActive(false); // Hide the UI panel
        Time.timeScale = 1f; // Resume game time
    }

    // Method to pause the game
    public void PauseGame()
    {
        uiPanel.SetActive(true); // Show the UI panel
        Time.timeScale = 0f; // Pause the game
    }
}
