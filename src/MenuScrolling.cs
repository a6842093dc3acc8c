/*
 * Gives its object a constant downward velocity of 1.5 units per second when it starts.
 */
using UnityEngine;

public class MenuScrolling : MonoBehaviour
{
    Rigidbody2D rb2d;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(0, -1.5f);
    }

    void Update()
    {

    }
}
