/*
 * Loops a background tile. Once it passes below -10 on y, it jumps up by 20, twice its length; for
 * example, a tile at -10.2 moves to 9.8.
 */
using UnityEngine;

public class RepeatingBG : MonoBehaviour
{

    public Vector2 groundOffset;

    float groundVerticalLength;

    void Start()
    {
        groundVerticalLength = 10;
    }


    void Update()
    {

        if (transform.position.y < -groundVerticalLength)
        {
            RepositionBackground();
        }
    }

    private void RepositionBackground()
    {

        groundOffset = new Vector2(0, groundVerticalLength * 2f);
        transform.position = (Vector2)transform.position + groundOffset;

    }


}
