/*
 * Checks the several pause scripts, reading pause state from Time.timeScale: 0 when paused, 1 when
 * running. Escape pauses and resumes with a panel and a free cursor, and a missing panel is
 * reported instead of pausing. A plain Escape toggle is checked too, along with a menu button that
 * either toggles or only pauses. Button methods and onClick listeners show or hide a panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : EngineTest
{
    [Fact]
    public void EscapePausesWithPanelAndFreeCursorThenResumes()
    {
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<CursorManager>();
        manager.AddComponent<PauseMenu>().pausePanel = new GameObject("Pause");
        GameObject panel = manager.GetComponent<PauseMenu>().pausePanel;
        Run(1);
        Assert.False(panel.activeSelf);
        // CursorManager has locked the cursor by the end of the first frame.
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Run(1, KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(panel.activeSelf && Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Contains("Paused and panel shown.", log.ToString());
        // The camera is disabled while paused, so the check after resuming shows that resuming
        // enables it again.
        camera.enabled = false;
        // A frame without Escape releases the key, so the next Escape is a fresh key-down rather
        // than a held key.
        Run(1);
        Run(1, KeyCode.Escape);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(panel.activeSelf || Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(camera.enabled);
    }

    [Fact]
    public void PauseMenuWithoutPanelLogsAnError()
    {
        Add<PauseMenu>();
        Run(1, KeyCode.Escape);
        // Without a panel, Escape leaves time running.
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("Error: PauseMenu: pausePanel is not assigned in the Inspector!", log.ToString());
    }

    [Fact]
    public void PauseControllerTogglesTimeWithEscape()
    {
        PauseController pause = Add<PauseController>();
        Run(1, KeyCode.Escape);
        Assert.True(pause.IsGamePaused());
        Assert.Equal(0f, Time.timeScale);
        Run(1);
        Run(1, KeyCode.Escape);
        Assert.False(pause.IsGamePaused());
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// With isToggle the menu button closes the menu and resumes; without it the button leaves the
    /// menu shown and time stopped.
    /// </summary>
    [Theory]
    [InlineData(true, false, 1f)]
    [InlineData(false, true, 0f)]
    public void PauseButtonTogglesOrOnlyPausesByEscapeAndMenuButton(bool isToggle, bool shown, float timeScale)
    {
        PauseButton button = Add<PauseButton>();
        button.isToggle = isToggle;
        button.menuUI = new GameObject("Menu");
        Run(1, KeyCode.Escape);
        // In both cases Escape first opens the menu and pauses.
        Assert.True(button.menuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        button.OnMenuButtonClicked();
        Assert.Equal(shown, button.menuUI.activeSelf);
        Assert.Equal(timeScale, Time.timeScale);
    }

    [Fact]
    public void ResumeAndPauseButtonsShowAndHideThePanel()
    {
        ResumeButton resume = Add<ResumeButton>("Resume");
        resume.uiPanel = new GameObject("Pause");
        resume.PauseGame();
        Assert.True(resume.uiPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        resume.ResumeGame();
        Assert.False(resume.uiPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        GameRestart restart = Add<GameRestart>();
        // TogglePause is called twice to show that it flips timeScale each time.
        restart.TogglePause();
        Assert.Equal(0f, Time.timeScale);
        restart.TogglePause();
        Assert.Equal(1f, Time.timeScale);

        pauseMenu menu = Add<pauseMenu>();
        menu.pauseMenuUI = new GameObject("Menu");
        menu.resumeButton = Add<Button>("Resume");
        menu.pauseButton = Add<Button>("Pause");
        Run(1);
        // pauseMenu hides its UI in its first frame, and by then it has put listeners on both
        // buttons' onClick, since invoking them shows and hides the UI.
        Assert.False(menu.pauseMenuUI.activeSelf);
        menu.pauseButton.onClick.Invoke();
        Assert.True(menu.pauseMenuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        menu.resumeButton.onClick.Invoke();
        Assert.False(menu.pauseMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}
