/*
 * Shows the saved MusicVolume (20 when none is saved) when the slider starts and each time it is
 * re-enabled. On change it passes the slider's raw value to the audio manager and logs the value
 * before and after.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicVolumeSlider : MonoBehaviour
{
    public Slider volumeSlider;

    void Start()
    {
        volumeSlider.value = PlayerPrefs.GetInt("MusicVolume", 20);
    }

    void OnEnable()
    {
        volumeSlider.value = PlayerPrefs.GetInt("MusicVolume", 20);
    }

    public void SetMusicVolumeBySlider()
    {
        Debug.Log("VolumeSlider value: " + volumeSlider.value.ToString() + " VolumeSlider value/100: " + (volumeSlider.value / 100).ToString());
        AudioManager.Instance.SetVolume(volumeSlider.value);
        Debug.Log("Music volume: " + SoundManager.GetMusicVolume().ToString());
    }
}
