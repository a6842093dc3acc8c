/*
 * Counts restart-button presses in a static tally that survives scene loads, shows an
 * advertisement on every fifth press and then reloads the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LivesCounter : MonoBehaviour
{
    private static int lives = 0;
    public Button restartButton;

    private void Awake()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);

    }

    void Start()
    {
        Button btn = restartButton.GetComponent<Button>();
        btn.onClick.AddListener(LivesLost);

        print("Start life tally " + lives);

    }

    void Update()
    {
        
    }

    public void LivesLost()
    {
        lives++;
        print("lives lost = " + lives);


        // Presses one to four only reload the menu. The fifth press shows the ad and sets the
        // tally back to 0.
        if (lives == 5)
        {
            Advertisement.Show();
            print("ad shows");
            
            lives = 0;

        }

        SceneManager.LoadScene("Main_Menu-Free");
    }

}
