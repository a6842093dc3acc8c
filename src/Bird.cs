/*
 * Moves the player bird by changing its position directly rather than through physics forces. Each
 * click while alive nudges it up and toward the clicked side of the screen. A constant drift pulls
 * it down every frame, and its position is then clamped to a band of the viewport. The first
 * collision plays the death animation and sound, freezes its velocity and tells GameControlFree
 * the game is over.
 */
using UnityEngine;

public class Bird : MonoBehaviour
{
    private bool isDead;
    private Animator anim;
    private Rigidbody2D rb2d;
    public float speed = 0.5f;
    private AudioSource source;
    public AudioClip death;
    private bool hit;
    private Vector3 birdMove;
    private Vector3 bMove;
    private float lastIncreased;
    private float timeDelay = 7f;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        anim = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (!isDead)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Speed rises by 0.02 at most once every seven seconds, and only on a click, and
                // is capped at 0.6, so from 0.5 it reaches the cap after five increases.
                if (Time.time > timeDelay + lastIncreased)
                {
                    lastIncreased = Time.time;
                    speed += 0.02f;
                    print("Bird Speed: " + speed);
                    if(speed >= 0.6f)
                    {
                        speed = 0.6f;
                    }
                }

                // A click exactly at the midpoint takes this branch. The sideways step is 0.6
                // times speed, for example 0.3 units at speed 0.5.
                if (Input.mousePosition.x >= Screen.width / 2)
                {
                    anim.SetTrigger("Flap2");
                    birdMove = new Vector3 (0.6f, 0.46f, 0f) * speed;
                    transform.position = transform.position + birdMove;
                }
                else if(Input.mousePosition.x <= Screen.width / 2)
                {
                    anim.SetTrigger("Flap2");
                    birdMove = new Vector3(-0.6f, 0.46f, 0f) * speed;
                    transform.position = transform.position + birdMove;
                }

            }
            
            bMove = new Vector3 (0f, -0.015f, 0f);
            transform.position = transform.position + bMove;
        }

        
        //Keeps the Bird on screen
        Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);
        // The clamp also runs after death, and the upper limit of 0.5 keeps the bird in the lower
        // half of the view.
        pos.x = Mathf.Clamp(pos.x, 0.12f, 0.88f);
        pos.y = Mathf.Clamp(pos.y, 0.06f, 0.5f);
        transform.position = Camera.main.ViewportToWorldPoint(pos);

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // The hit flag makes only the first collision count, so BirdDied is called once.
        if(!hit)
        {
            anim.SetTrigger("Death");
            rb2d.velocity = Vector2.zero;
            source.PlayOneShot(death);
            isDead = true;
            GameControlFree.instance.BirdDied();
            hit = true;
        }
    }

}
