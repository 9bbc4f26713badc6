using UnityEngine;

public class CursorManager : MonoBehaviour
{
    private bool isPaused = false;
    private Camera mainCamera; // Reference to the main camera

    void Start()
    {
        // ResumeGame uses this reference, so a camera tagged MainCamera must exist at start.
        mainCamera = Camera.main; // Get the main camera (ensure it's tagged as "MainCamera")

        // Start with the cursor locked and hidden
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void Update()
    {
        // Check if the player presses the ESC key to toggle pause
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // This flag changes only here; timeScale set by other scripts doesn't flip it.
            isPaused = !isPaused; // Toggle the pause state

            if (isPaused)
            {
                PauseGame();
            }
            else
            {
                ResumeGame();
            }
        }
    }

    void PauseGame()
    {
        // Scaled time and physics stop, but key input is still read, so Escape keeps working.
        Time.timeScale = 0f; // Pause the game
        Cursor.lockState = CursorLockMode.None; // Unlock the cursor
        Cursor.visible = true; // Make the cursor visible

        // Debugging: Check if the cursor state is updated
        Debug.Log("Game Paused: Cursor Lock State: " + Cursor.lockState + ", Cursor Visible: " + Cursor.visible);
    }

    void ResumeGame()
    {
        Time.timeScale = 1f; // Resume the game
        Cursor.lockState = CursorLockMode.Locked; // Lock the cursor back
        Cursor.visible = false; // Make the cursor invisible

        mainCamera.enabled = true; // Ensure the camera is re-enabled

        // Debugging: Check if the cursor state is updated
        Debug.Log("Game Resumed: Cursor Lock State: " + Cursor.lockState + ", Cursor Visible: " + Cursor.visible);
    }
}
