/*
 * Applies the saved music and effects slider values to the audio mixer when the scene starts.
 */
using UnityEngine;
using UnityEngine.Audio;

public class MenuVol : MonoBehaviour
{
    public AudioMixer audioMixer;

    void Start()
    {
        audioMixer.SetFloat("musicVol", PlayerPrefs.GetFloat("MusicSlide"));
        audioMixer.SetFloat("sfxVol", PlayerPrefs.GetFloat("SfxSlide"));

    }

    void Update()
    {

    }
}
