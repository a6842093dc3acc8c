/*
 * Menu-scene singleton that loads the saved high score and its label from PlayerPrefs in Awake.
 * ReturnMenuFree reaches it through instance to reset both. A second instance destroys its own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainControl : MonoBehaviour
{
    public static MainControl instance;
    public Text hsText;
    public float highScore;

    public float scrollSpeed = -1.5f;

    void Awake()
    {
        highScore = PlayerPrefs.GetFloat("HighScore");
        hsText.text = "HS: " + (int)highScore;
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
    }

    void FixedUpdate()
    {
    }

    void Update()
    {
    }

}
