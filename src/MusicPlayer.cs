/*
 * Keeps one music object alive across scene loads. The first one to start is kept, and any later
 * copy destroys itself.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

    public static MusicPlayer instance = null;

	void Start () {

        if(instance != null)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
	}
	
	void Update () {
		
	}
}
