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
        // Quits the application (works in build mode, not in the editor)
        Application.Quit();
        // Application.Quit does not end play mode in the Editor, so this log is the only visible
        // result there.
        Debug.Log("Exit button clicked. Application.Quit() called.");
    }
}
