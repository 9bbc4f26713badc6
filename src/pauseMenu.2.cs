using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a pause panel and freezes time when the pause button is clicked, and hides the panel and
/// restores time when resume is clicked. The panel and both buttons must be assigned.
/// </summary>
public class pauseMenu : MonoBehaviour
{
    public GameObject pauseMenuUI;
    public Button resumeButton;
    public Button pauseButton;

    private bool isPaused = false;

    void Start()
    {
        // Initialize thing at the start
        pauseMenuUI.SetActive(false);
        // The listeners are added in code, so the buttons need no OnClick entries.
        resumeButton.onClick.AddListener(ResumeGame);
        pauseButton.onClick.AddListener(PauseGame);
    }

    void PauseGame()
    {
        isPaused = true;
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
    }

    void ResumeGame()
    {
        isPaused = false;
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
    }

    void Update()
    {
    }
}
