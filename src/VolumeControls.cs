/*
 * Links the music and effects sliders to audio mixer parameters and keeps them saved. Start
 * restores both sliders from PlayerPrefs, and Update pushes the current values to the mixer and
 * saves them again every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class VolumeControls : MonoBehaviour {

    public AudioMixer audioMixer;
    public static VolumeControls instance;
    public Slider musicSlider;
    public Slider sfxSlider;

    public void SetMusicLvl(float musicLvl)
    {
        audioMixer.SetFloat("musicVol", musicLvl);
    }

    public void SetSfxLvl(float sfxLvl)
    {
        audioMixer.SetFloat("sfxVol", sfxLvl);
    }


    public void Start()
    {
        // When nothing has been saved yet, GetFloat returns 0, so both sliders start at 0.
        musicSlider.value = PlayerPrefs.GetFloat("MusicSlide");
        sfxSlider.value = PlayerPrefs.GetFloat("SfxSlide");
    }

    public void Update()
    {
        SetMusicLvl(musicSlider.value);
        PlayerPrefs.SetFloat("MusicSlide", musicSlider.value);
        PlayerPrefs.Save();

        SetSfxLvl(sfxSlider.value);
        PlayerPrefs.SetFloat("SfxSlide", sfxSlider.value);
        PlayerPrefs.Save();

        Debug.Log("Music: " + PlayerPrefs.GetFloat("MusicSlide"));
        Debug.Log("SFX: " + PlayerPrefs.GetFloat("SfxSlide"));
        Debug.Log("Music Slider Position:" + musicSlider.value);

    }

  
}
