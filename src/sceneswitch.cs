using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneswitch : MonoBehaviour
{
    // This method can be called by the button's OnClick event
    public void Swtich()
    {
        // A scene named game must be in the build settings to load.
        SceneManager.LoadScene("game"); // Load the "game" scene
    }
}
