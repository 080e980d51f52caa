/*
 * Runs one head-on wall crash round. On start it shows the saved best speed as stars and a km/h
 * record, and BeginCountDown switches to the chase camera and reveals the driving UI. Impact hides
 * that UI, reads the car's speed and stores it under HeadOnCrashSpeed when it beats the best.
 * ShowRoundStat later turns the same speed into stars, a result line and randomized damage
 * figures, so Impact must run first; the pre-impact trigger calls them in that order, three
 * seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class HeadOnWallCrashTestGameController : MonoBehaviour
{
    public static HeadOnWallCrashTestGameController Instance;

    public Sprite emptyStar, fullStar;
    public Image[] Stars;
    public Image[] EndStars;
    public GameObject InstructionsPanel;
    public GameObject dashboard;
    public GameObject controls;
    public GameObject pauseBtn;
    public GameObject rangeSlider;
    public GameObject MissionBack;
    public GameObject rateUsPanel;

    //END PANEL
    public GameObject roundEndPanel;
    public Text roundEndText;
    public Text Itog;

    public Text Mission;
    public Text startRecord;

    float impactSpeed;

    //Damage Report
    public Text CrashSpeedString;
    public Text CarDeformString;
    public Text ChanceToSurviveString;
    public Text CurrResult;

    void Awake()
    {
        Instance = this;
        roundEndPanel.SetActive(false);
    }

    void Start()
    {
        Analytics.CustomEvent("HeadOnWallCrashTest started");

        // AfterCountdown waits in scaled time, so a zero time scale left by a paused previous
        // scene would stall it.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }

        StartCoroutine(showBestStars());
    }

    IEnumerator showBestStars()
    {
        Debug.Log("im in late showbeststars");
        
        // Real-time wait, so the delay passes whatever the time scale is.
        yield return new WaitForSecondsRealtime(1f);

        for (int i = 0; i < EndStars.Length; i++)
        {
            EndStars[i].sprite = emptyStar;
        }

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].sprite = emptyStar;
        }

        Debug.Log("210/3 = " + (210 / 3).ToString() + "\nbest result" + ((int)PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f)).ToString());

        // Best speed in whole km/h divided by 70: a best of 150 gives 2 stars, and 210 or more
        // gives 3 after the cap below.
        int StarsCount = (int)PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f) / 70;

        Debug.Log("starscount = " + StarsCount.ToString());

        if (StarsCount > 3)
        {
            StarsCount = 3;
        }

        for (int i = 0; i < StarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        startRecord.text = ((int)PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f)).ToString() + "/210 km/h";
        InstructionsPanel.SetActive(true);
    }

    public void BeginCountDown()
    {
        StartCoroutine(AfterCountdown());
    }

    IEnumerator AfterCountdown()
    {
        yield return new WaitForSeconds(0.3f);

        // Camera changes 0.3 s after the countdown starts; the controls and dashboard appear 3 s
        // after that.
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);

        yield return new WaitForSeconds(3f);

        controls.SetActive(true);
        pauseBtn.SetActive(true);
        rangeSlider.SetActive(true);
        dashboard.SetActive(true);
    }

    public void Impact()
    {
        controls.SetActive(false);
        dashboard.SetActive(false);
        rangeSlider.SetActive(false);
        pauseBtn.SetActive(false);
        MissionBack.SetActive(false);

        // Speed of the current car's controller at the moment the pre-impact trigger fires;
        // ShowRoundStat reuses it.
        impactSpeed =  CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().speed;

        if (impactSpeed > PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f))
        {
            PlayerPrefs.SetFloat("HeadOnCrashSpeed", impactSpeed);
        }
    }

    public void WallCrash()
    {
        FracturesClear.Instance.ClearFractures();
    }

    public void Restart()
    {
        SceneLoader.Instance.LoadLevelByName(null);
    }

    public void Quit2Garage()
    {
        SceneLoader.Instance.LoadLevelByName("garage 1");
    }

    public void Quit2Menu()
    {
        SceneLoader.Instance.LoadLevelByName("garage");
    }

    public void ShowRoundStat()
    {
        Analytics.CustomEvent("HeadOnWallCrashTest FINISHED");
        StartCoroutine(DelayedAd());
        int finalStarsCount = (int)impactSpeed / 70; // 212 km/h / 70 = 3 stars

        if (finalStarsCount > 3)
        {
            finalStarsCount = 3;
        }

        GameEndPanel.Instance.SetStars(finalStarsCount);

        GameEndPanel.Instance.PrintCurrentAndBestResult((int)impactSpeed, (int)PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f), 210, "km/h");

        // Speed plus a random offset within ±70 % of itself, clamped to 0–100: at 100 km/h the
        // offset is in −70..70, so the deformation lands in 30..100.
        float CarDeform = Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.3f) * -1, impactSpeed - impactSpeed * 0.3f), 0, 100);
        // Offset within ±50 %, clamped, then subtracted from 100: at 100 km/h the clamped value is
        // 50..100, so the survival chance is 0..50.
        float ChanceToSurvive = 100 - Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.5f) * -1, impactSpeed - impactSpeed * 0.5f), 0, 100);

        // Appends to each label's existing text, which acts as its caption.
        CrashSpeedString.text += (int)impactSpeed + "km/h";
        CarDeformString.text += CarDeform + "%";
        ChanceToSurviveString.text += ChanceToSurvive + "%";

        roundEndPanel.SetActive(true);
        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");

        // Session counter that Menu.Start resets to 0.
        PlayerPrefs.SetInt("SessionLevelsCompleted", PlayerPrefs.GetInt("SessionLevelsCompleted") + 1);
    }

    IEnumerator DelayedAd()
    {
        yield return new WaitForSeconds(1);
        rateUsPanel.SetActive(true);
    }
}
