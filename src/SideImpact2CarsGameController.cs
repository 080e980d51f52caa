/*
 * Runs one two-car side-impact round. Start resets time, clears the star images and shows the
 * saved best speed as stars and text. Impact is called by ImpactTrigger: it slows time to 0.4,
 * hides the UI and saves a new best speed. ShowRoundStat comes after the trigger restores time; it
 * scores impactSpeed and opens the end panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class SideImpact2CarsGameController : MonoBehaviour
{
    public static SideImpact2CarsGameController Instance;

    public Sprite emptyStar, fullStar;
    public Image[] Stars;
    public Image[] EndStars;

    public GameObject dashboard, controls, pauseBtn, rangeSlider, MissionBack, rateUsPanel;

    public GameObject roundEndPanel;
    public Text roundEndText, Itog, Mission;
    public Text startRecord;
    /// <summary>
    /// Car speed taken at impact; it stays 0 if ShowRoundStat runs first.
    /// </summary>
    private float impactSpeed;

    public Text CrashSpeedString, CarDeformString, ChanceToSurviveString, CurrResult;

    void Awake()
    {
        Instance = this;
        roundEndPanel.SetActive(false);
    }

    void Start()
    {
        Analytics.CustomEvent("SideImpact2CarsCrashTest started");
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }

        foreach (var star in EndStars)
        {
            star.sprite = emptyStar;
        }

        foreach (var star in Stars)
        {
            star.sprite = emptyStar;
        }

        // Turns the best speed into stars, one per full 70 and at most 3: a best of 100 gives 1
        // star, and 210 or more gives 3.
        int starsCount = (int)(PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed", 0) / 70);
        Debug.Log(starsCount);
        if (starsCount > 3)
        {
            starsCount = 3;
        }
        for (int i = 0; i < starsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        startRecord.text = ((int)PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed", 0)).ToString() + "/210 km/h";
    }
    public void BeginCountDown()
    {
        StartCoroutine(AfterCountdown());
    }
    /// <summary>
    /// Waits 0.3 s, switches the RCC camera to third-person, then waits 3 s before turning on
    /// controls, pause button, slider and dashboard.
    /// </summary>
    IEnumerator AfterCountdown()
    {
        yield return new WaitForSeconds(0.3f);

        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);

        yield return new WaitForSeconds(3f);

        
        controls.SetActive(true);
        pauseBtn.SetActive(true);
        rangeSlider.SetActive(true);

        dashboard.SetActive(true);
    }
    public void Impact()
    {
        // Slow motion for the crash; ImpactTrigger sets timeScale back to 1 seven real seconds
        // later.
        Time.timeScale = 0.4f;
        controls.SetActive(false);
        dashboard.SetActive(false);
        rangeSlider.SetActive(false);
        pauseBtn.SetActive(false);
        MissionBack.SetActive(false);
        impactSpeed = CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().speed;
        // The best is overwritten only when beaten, under this scene's own key.
        if (impactSpeed > PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed", 0))
        {
            PlayerPrefs.SetFloat("SideImpact2CarsCrashSpeed", impactSpeed);
        }

    }
    public void WallCrash()
    {
        FracturesClear.Instance.ClearFractures();
    }
    public void Restart()
    {
        // Null tells SceneLoader to reload the current scene.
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
        Analytics.CustomEvent("SideImpact2CarsCrashTest FINISHED");
        StartCoroutine(DelayedAd());

        int starsCount = (int)impactSpeed / 70;

        if (starsCount > 3)
        {
            starsCount = 3;
        }

        GameEndPanel.Instance.SetStars(starsCount);
        GameEndPanel.Instance.PrintCurrentAndBestResult((int)impactSpeed, (int)PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed", 0), 210, "km/h");

        // The random offset spans ±70% of the speed before clamping: at 100 km/h the range is
        // 30–170, clamped to 30–100.
        float deformPercent = Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.3f) * -1, impactSpeed - impactSpeed * 0.3f), 0, 100);

        // Same pattern with ±50%, subtracted from 100: at 100 km/h the clamped value is 50–100, so
        // survival is 0–50%.
        float chanceToSurvive = 100 - Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.5f) * -1, impactSpeed - impactSpeed * 0.5f), 0, 100);

        CrashSpeedString.text += (int)impactSpeed + "km/h";

        CarDeformString.text += deformPercent + "%";

        ChanceToSurviveString.text += chanceToSurvive + "%";

        roundEndPanel.SetActive(true);

        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");

        // Counted toward the rate-us check in RateUsLevelEndCheck.
        PlayerPrefs.SetInt("SessionLevelsCompleted", PlayerPrefs.GetInt("SessionLevelsCompleted") + 1);

    }
    IEnumerator DelayedAd()
    {
        yield return new WaitForSeconds(1);
        rateUsPanel.SetActive(true);
    }
}
