/*
 * Runs the wall crash test level. After BeginCountDown it switches to the third-person camera,
 * waits out the countdown and then shows the driving UI. ImpactStats records the best speed and
 * hands rounded speed, deformation, distance and survival chance to CrashTestUIController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class CrashTestGameController : MonoBehaviour
{
    public static CrashTestGameController Instance;
    public float speed;
    float dist;
    public float wallPos;

    public GameObject dashboard;
    public GameObject controls;
    public GameObject pauseBtn;
    public GameObject rangeSlider;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Analytics.CustomEvent("WallCrashTest started");
    // Time.timeScale persists across scene loads, so a value left changed elsewhere would
    // otherwise carry into this level.
    if (Time.timeScale != 1)
    {
        Time.timeScale = 1;
    }
    }

    public void BeginCountDown()
    {
        StartCoroutine(AfterCountdown());
    }

    IEnumerator AfterCountdown()
    {
        //wait for camera set VR
        yield return new WaitForSeconds(.3f);
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);

        //wait for countdown
        yield return new WaitForSeconds(3);

        dashboard.SetActive(true);
        controls.SetActive(true);
        pauseBtn.SetActive(true);
        rangeSlider.SetActive(true);
    }

    public void ImpactStats(float charPos)
    {
        Analytics.CustomEvent("WallCrashTest FINISHED");
        // The record is saved before the results are shown, so the best value ShowRoundStat reads
        // already includes this round.
        if (PlayerPrefs.GetInt("CrashTestWallMaxSpeed", 0) < (int)speed)
        {
            PlayerPrefs.SetInt("CrashTestWallMaxSpeed", (int)speed);
        }

Time.timeScale = 1;
        Debug.Log(charPos.ToString() + ' ' + wallPos.ToString());
        // Distance is charPos minus wallPos, so a character still short of the wall gives a
        // negative value.
        dist = charPos - wallPos;
        Debug.Log(speed.ToString());

        // Deform is speed ±70% of speed, clamped to 0–100, as in the other levels. For example, at 80
        // it falls between 24 and 136, which clamps to 24–100.
        float speedtopercentdeform = Mathf.Clamp(speed + Random.Range((speed - (speed * .3f)) * -1, speed - (speed * .3f)), 0, 100); //Deform
        // Survival chance is 100 minus the speed plus a random ±50% of speed, clamped to 0 to 100
        // first. At 80 the inner value falls between 40 and 120, clamps to 40 to 100, and the
        // chance comes out at 0 to 60.
        float speedtopercentChance = 100 - Mathf.Clamp(speed + Random.Range((speed - (speed * .5f)) * -1, speed - (speed * .5f)), 0, 100); //CHANCE
            CrashTestUIController.Instance.ShowRoundStat(Mathf.Round(speed), Mathf.Round(speedtopercentdeform), Mathf.Round(dist), Mathf.Round(speedtopercentChance));
    }

    public void Restart()
    {
        SceneLoader.Instance.LoadLevelByName();
    }
    
    public void Quit2Garage()
    {
        SceneLoader.Instance.LoadLevelByName("garage 1");
    }
    
    public void Quit2Menu()
    {
        SceneLoader.Instance.LoadLevelByName("garage");
    }
}
