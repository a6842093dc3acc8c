/*
 * Saves a screenshot named screenshot.png whenever the D key is pressed.
 */
using UnityEngine;

public class screenShot : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        if(Input.GetKeyDown("d"))
        {
            ScreenCapture.CaptureScreenshot("screenshot.png");
        }
        
    }
}
