/*
 * Handles the menu and reset buttons. Menu buttons load the main menu. The high-score reset takes
 * two steps: ScoreReset shows the yes and no buttons, and ResetConfirm or ResetDeny hides them
 * again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReturnMenuFree : MonoBehaviour {

    public Button menuButton;
    public Button resetButton;
    public GameObject yesButton;
    public GameObject noButton;

 
    void Start () {
        menuButton.onClick.AddListener(Menu);
    }
	
	
	void Update () {
		
	}

    public void Menu()
    {
        SceneManager.LoadScene("Main_Menu-Free");
    }

    public void OnMouseClick()
    {
        print("menu button clicked");
        SceneManager.LoadScene("Main_Menu-Free");
    }

    public void ScoreReset()
    {
        print("high score reset");
        yesButton.SetActive(true);
        noButton.SetActive(true);
    }

    public void ResetConfirm()
    {
        // This needs a MainControl instance in the scene; it clears the label, the field and the
        // saved value.
        MainControl.instance.hsText.text = "HS: " + 0;
        MainControl.instance.highScore = 0;
        PlayerPrefs.SetFloat("HighScore", 0);
        PlayerPrefs.Save();
        yesButton.SetActive(false);
        noButton.SetActive(false);
    }

    public void ResetDeny()
    {
        yesButton.SetActive(false);
        noButton.SetActive(false);
    }



}
