/*
 * Singleton that owns the score and game-over state for a play session. It adds to the score on
 * every physics step while play continues. Once BirdDied sets gameOver, it stores any new high
 * score in PlayerPrefs. Awake loads the saved high score for display and destroys any second
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameControlFree : MonoBehaviour
{
    public static GameControlFree instance;
    public GameObject gameOverText;
    public bool gameOver = false;
    public Text scoreText;
    public Text hsText;
    private int life;
    public Button restartBtn;
    private bool rstClick = false;
    public float score = 0f;
    public float highScore = 0f;

    void Awake()
    {
        highScore = PlayerPrefs.GetFloat("HighScore");
        hsText.text = "HS: " + (int)highScore;
        if (instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
    }


    void FixedUpdate()
    {
        ScorePoints();
    }

    void Update()
    {
        if(gameOver == true && rstClick == true)
        {
            SceneManager.LoadScene("Main_Menu-Free");
            life++;
        }
    }

    public void ScorePoints()
    {
        if(gameOver == true)
        {
            // This runs on every physics step after game over, but it writes only when the score
            // beats the stored value.
            if(score > highScore)
            {
                highScore = score;
                PlayerPrefs.SetFloat("HighScore", highScore);
                PlayerPrefs.Save();
            }

        }
        else
        {
            // The score grows by 117 points per second of play, and only its whole part is shown.
            score += Time.deltaTime * 117;
            scoreText.text = "Score: " + (int)score;
        }
    }

    public void BirdDied()
    {
        gameOverText.SetActive(true);
        gameOver = true;
    }


}
