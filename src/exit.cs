using UnityEngine;

public class exit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnExitButtonClick()
    {
        // Quit is ignored in the editor, so the log confirms the click there.
        Application.Quit();
        Debug.Log("Exit button clicked. Application.Quit() called.");
    }
}
