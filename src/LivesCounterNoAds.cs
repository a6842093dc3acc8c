/*
 * Counts restart-button presses in a static tally that returns to 0 on the fifth press. Every
 * press loads the main menu scene, and no ad is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LivesCounterNoAds : MonoBehaviour
{
    private static int lives = 0;
    public Button restartButton;

    private void Awake()
    {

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


        if (lives == 5)
        {
            lives = 0;

        }

        SceneManager.LoadScene("Main_Menu-Free");
    }
}
