/*
 * Scrolls its object downward at a speed that increases over time and stops it when the game ends.
 */
using UnityEngine;

public class ScrollingBG : MonoBehaviour
{

    public Rigidbody2D rb2d;
    public float scrollSpeed = -1.5f;
    private float timeDelay = 7.0f;
    private float lastIncreased;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(0, scrollSpeed);
    }

    void Update()
    {
        // Every seven seconds the velocity grows by -0.5, from -1.5 to the -5 floor after seven
        // steps. After game over, the zero velocity set below overrides this every frame.
        if (Time.time > timeDelay + lastIncreased)
            {
                lastIncreased = Time.time;
            scrollSpeed -= 0.5f;
            print("Scroll Speed: " + scrollSpeed);
            if(scrollSpeed <= -5f)
                {
                    scrollSpeed = -5f;
                }
            rb2d.velocity = new Vector2(0, scrollSpeed);
            }

        if(GameControlFree.instance.gameOver == true)
        {
            rb2d.velocity = Vector2.zero;
        }
       
    }
}
