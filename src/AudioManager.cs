/*
 * Plays a fixed playlist through SoundManager. When a per-track timer counted in seconds runs out,
 * it moves to the next track, wrapping from the last back to the first. It also stores the music
 * volume in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public string[] tracks;
    public float[] trackLength;
    public int currTrack;

    public int currTrackTime;

    [SerializeField]
    [Header("CurrTrackTime")]
    int TimerTime;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        TimerTime = 0;
        // Set to -1 so the first ChangeTrack lands on track 0.
        currTrack = -1;
        ChangeTrack();

        SetVolume(PlayerPrefs.GetInt("MusicVolume", 20));
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator autoTrackChangeTimer(float time)
    {
        TimerTime = 0;
        // Counts whole seconds, so a length of 185.5 ends after 186 ticks.
        while (TimerTime < time)
        {
            yield return new WaitForSeconds(1f);
            TimerTime++;
        }
        TimerTime = 0;
        ChangeTrack();
    }

    void ChangeTrack()
    {
        if (currTrack == tracks.Length - 1)
        {
            currTrack = 0;
        }
        else
        {
            currTrack++;
        }
            SoundManager.PlayMusic(tracks[currTrack]);
          StartCoroutine( autoTrackChangeTimer(trackLength[currTrack]));
    }

    public void SetVolume(float volume)
    {
        PlayerPrefs.SetInt("MusicVolume", (int)volume);
        // Stored as an integer and divided by 100 for SoundManager, so the default 20 becomes 0.2.
        SoundManager.SetMusicVolume(volume / 100);
    }
}
