/*
 * Runs one ramp crash-test round. Start resets time and stars and shows the saved best speed.
 * Impact is called by ImpactTrigger: it saves the car's speed if it is a new best and swaps in a
 * follow camera. ShowRoundStat, called later by the same trigger, scores that speed and opens the
 * end panel, so Impact must run first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class RampCrashTestGameController : MonoBehaviour {

    public static RampCrashTestGameController Instance;

    public Sprite emptyStar, fullStar;
    public Image[] Stars;
    public Image[] EndStars;

    public GameObject dashboard, controls, pauseBtn, rangeSlider, MissionBack, rateUsPanel;

    public GameObject roundEndPanel;
    public Text roundEndText, Itog, Mission;
    public Text startRecord;
    private float impactSpeed;

    public Text CrashSpeedString, CarDeformString, ChanceToSurviveString, CurrResult;

    public CameraFollow CamFol;

    void Awake()
    {
        Instance = this;
        // Kept hidden until ShowRoundStat shows it.
        roundEndPanel.SetActive(false);
    }

	void Start ()
    {
        Analytics.CustomEvent("RampCrashTest started");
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

        // One star per full 70 of saved best speed, capped at 3: a best of 150 gives 2 and 250
        // gives 3, so 210 is the three-star mark.
        int starsCount = (int)(PlayerPrefs.GetFloat("RampImpactSpeed", 0) / 70);
        Debug.Log(starsCount);
        if (starsCount > 3)
        {
            starsCount = 3;
        }
        for (int i = 0; i < starsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        startRecord.text = ((int)PlayerPrefs.GetFloat("RampImpactSpeed", 0)).ToString() + "/210 km/h";
    }
    public void BeginCountDown()
    {
        StartCoroutine(AfterCountdown());
    }
    IEnumerator AfterCountdown()
    {
        // Waits 0.3 s, switches the RCC camera to third-person, then waits 3 s more before showing
        // the driving UI.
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
        controls.SetActive(false);
        dashboard.SetActive(false);
        rangeSlider.SetActive(false);
        pauseBtn.SetActive(false);
        MissionBack.SetActive(false);
        // Speed at the moment of impact; ShowRoundStat reuses it.
        impactSpeed = CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().speed;
        if (impactSpeed > PlayerPrefs.GetFloat("RampImpactSpeed", 0))
        {
            PlayerPrefs.SetFloat("RampImpactSpeed", impactSpeed);
        }

        // When an RCC camera exists, it is turned off and CamFol takes over, following the current
        // car.
        if (FindObjectOfType<RCC_Camera>())
        {
            FindObjectOfType<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TOP;
            FindObjectOfType<RCC_Camera>().gameObject.SetActive(false);
            CamFol.gameObject.SetActive(true);
            CamFol.target = CarContainer.Instance.currCar.transform;
            
        }

        CamSlide.Instance.StartSlide(CarContainer.Instance.currCar.transform);
    }
    public void WallCrash()
    {
        FracturesClear.Instance.ClearFractures();
    }
    public void Restart()
    {
        // Null makes SceneLoader reload the active scene.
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
        Analytics.CustomEvent("RampCrashTest FINISHED");
        StartCoroutine(DelayedAd());

        // Truncates the speed before dividing, so 139.9 becomes 139 and earns 1 star.
        int starsCount = (int)impactSpeed/ 70;

        if (starsCount > 3)
        {
            starsCount = 3;
        }

        GameEndPanel.Instance.SetStars(starsCount);
        GameEndPanel.Instance.PrintCurrentAndBestResult((int)impactSpeed,(int)PlayerPrefs.GetFloat("RampImpactSpeed", 0), 210, "km/h");

        // Speed plus a random offset within ±70% of it, clamped to 0–100: at 50 km/h the result
        // lies between 15 and 85.
        float deformPercent = Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.3f) * -1, impactSpeed - impactSpeed * 0.3f), 0, 100);

        // Uses a ±50% offset and subtracts from 100: at 50 km/h survival lies between 25 and 75%.
        float chanceToSurvive = 100 - Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.5f) * -1, impactSpeed - impactSpeed * 0.5f), 0, 100);

        // Appended, so each text keeps the label the scene gave it.
        CrashSpeedString.text += (int)impactSpeed + "km/h";

        CarDeformString.text += deformPercent + "%";

        ChanceToSurviveString.text += chanceToSurvive + "%";
        


        roundEndPanel.SetActive(true);

        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");

        // Round counter read by RateUsLevelEndCheck.
        PlayerPrefs.SetInt("SessionLevelsCompleted", PlayerPrefs.GetInt("SessionLevelsCompleted") + 1);

    }
    IEnumerator DelayedAd()
    {
        yield return new WaitForSeconds(1);
        rateUsPanel.SetActive(true);
    }
}
