/*
 * Registers the start and options buttons in Start so that they load the game scene and the
 * options scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuMangerFree : MonoBehaviour
{
    public Button startButton;
    public Button optionsButton;

    void Start()
    {
        startButton.onClick.AddListener(StartGame);
        optionsButton.onClick.AddListener(Options);
    }

    void Update()
    {
    }

    private void StartGame()
    {
        SceneManager.LoadScene("Game");
    }

    private void Options()
    {
        SceneManager.LoadScene("Options-Free");
    }
}
