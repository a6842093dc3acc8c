/*
 * Doubles the current GameControlFree score every time any collider enters this trigger, so two
 * entries multiply it by four.
 */
using UnityEngine;

public class MultiplierZone : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        print("just entered the triggered defined by object " + collider.gameObject.name);
        GameControlFree.instance.score *= 2;
        print("score multiplied");
    }
}
