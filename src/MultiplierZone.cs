using UnityEngine;

public class MultiplierZone : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Uses the 3D trigger callback, so it fires only for 3D colliders.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        print("just entered the triggered defined by object " + collider.gameObject.name);
        // Each entry doubles the running score, e.g. 300 becomes 600.
        GameControlFree.instance.score *= 2;
        print("score multiplied");
    }
}
