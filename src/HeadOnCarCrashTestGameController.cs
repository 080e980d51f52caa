/*
 * Runs the head-on crash test. Start shows the saved best speed as stars; GameStart counts down,
 * then enables the player's controls and the AI opponent. Update calls PreCrash once the two cars
 * come within 35 units. PreCrash records the player's speed, swaps to the end camera and slows
 * time to 0.1 for ten real seconds. ShowRoundStat then restores time, stores any new best and
 * fills the result panel. The best speed is kept in PlayerPrefs under "HeadOnCarCrashSpeed".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HeadOnCarCrashTestGameController : MonoBehaviour
{

    public static HeadOnCarCrashTestGameController Instance;
    public RCC_CustomizerExample CE;
    public GameObject dashboard;
    public GameObject control;
    public GameObject RCCCAMERA;
    public GameObject GameEndCam;
    public GameObject pauseBtn;
    public GameObject roundEndPanel;
    public GameObject SlowMoButton;
    public GameObject rateUsPanel;
    public Text CrashSpeedString;
    public Text CarDeformString;
    public Text ChanceToSurviveString;
    public Text CurrResult;
    public Text Itog;
    public Text roundEndText;
    public Text bestResult;
    public GameObject distanceSlider;
    public GameObject RCCCAVNAS;

    public Sprite emptyStar;

    public Sprite fullStar;

    public Image[] Stars;
    public Image[] EndStars;

    /// <summary>
    /// Guards PreCrash so it runs once per scene.
    /// </summary>
    private bool preCrashCalled;

    public GameObject endCam;

    void Awake()
    {
        // PreCrash lowers the time scale to 0.1, so it is reset here for a reloaded scene to start
        // at normal speed.
        Time.timeScale = 1;
        Instance = this;
    }

    void Start()
    {
        control.SetActive(false);
        StartCoroutine(CinCam());

        for (int i = 0; i < EndStars.Length; i++)
        {
            EndStars[i].sprite = emptyStar;
        }

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].sprite = emptyStar;
        }

        // The cast applies to the float before the division, so a best of 120.7 becomes 120 / 50 =
        // 2 stars; 150 or more gives 3 after the cap.
        int starIndex = (int)PlayerPrefs.GetFloat("HeadOnCarCrashSpeed", 0) / 50;
        if (starIndex > 3)
        {
            starIndex = 3;
        }

        // Stars needs at least three entries once the cap is reached.
        for (int i = 0; i < starIndex; i++)
        {
            Stars[i].sprite = fullStar;
        }

        // Shows the truncated best against a fixed 150, e.g. "120/150 km/h".
        bestResult.text = ((int)PlayerPrefs.GetFloat("HeadOnCarCrashSpeed", 0)).ToString() + "/" + "150" + " km/h";
    }

    IEnumerator CinCam()
    {

        yield return new WaitForSeconds(0.1f);

        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.CINEMATIC);

        CE.LoadStats();
    }

    public void GameStart()
    {

        StartCoroutine(Countdown());

    }

    IEnumerator Countdown()
    {
        // 3.3 scaled seconds pass between GameStart and the player gaining control; the AI car is
        // enabled at the same moment.
        yield return new WaitForSeconds(0.3f);
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);
        yield return new WaitForSeconds(3);
        control.SetActive(true);
        pauseBtn.SetActive(true);
        distanceSlider.SetActive(true);
        dashboard.SetActive(true);
        BotCarContainer.Instance.currCar.GetComponent<RCC_AICarController>().enabled = true;

    }

    void FixedUpdate()
    {
        Debug.Log("Distance: " + Vector3.Distance(BotCarContainer.Instance.currCar.position, CarContainer.Instance.currCar.transform.position).ToString());
    }

    void Update()
    {

        // Reads both containers' currCar, so both must be set before the first frame; the sequence
        // starts while the cars are still 35 units apart.
        if (Vector3.Distance(BotCarContainer.Instance.currCar.position, CarContainer.Instance.currCar.transform.position) < 35 && preCrashCalled == false)
        {
            preCrashCalled = true;
            PreCrash();
        }



    }

    private float crashSpeed;


    public void PreCrash()
    {

        dashboard.SetActive(false);
        control.SetActive(false);
        pauseBtn.SetActive(false);
        distanceSlider.SetActive(false);

        // The score uses the speed at the moment of triggering, not at contact.
        crashSpeed = CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().speed;

        // With the RCC camera inactive, later FindObjectOfType calls for it in this scene find
        // nothing.
        FindObjectOfType<RCC_Camera>().gameObject.SetActive(false);
        endCam.SetActive(true);
        // Places the end camera 25 units past the player car along z, keeping its x and y.
        endCam.transform.position = new Vector3(endCam.transform.position.x, endCam.transform.position.y, CarContainer.Instance.currCar.transform.position.z + 25);
        endCam.GetComponent<CameraSlide>().StartSlide(BotCarContainer.Instance.currCar.transform);
        endCam.GetComponent<CameraFollow>().target = CarContainer.Instance.currCar.transform;

        // WaitForSecondsRealtime keeps the delay below at 10 real seconds, about one second of
        // game time at this scale.
        Time.timeScale = 0.1f;

        StartCoroutine(DelayedGameEnd());

    }

    IEnumerator DelayedGameEnd()
    {
        yield return new WaitForSecondsRealtime(10);

        ShowRoundStat();
    }



    public void ShowRoundStat()
    {

        Time.timeScale = 1;
        endCam.GetComponent<CameraSlide>().StartSlide(CarContainer.Instance.currCar.transform);
        CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().canControl = false;
        BotCarContainer.Instance.currCar.GetComponent<RCC_AICarController>().enabled = false;

        UnityEngine.Analytics.Analytics.CustomEvent("HeadOnCarCrashTest FINISHED");
        StartCoroutine(DelayedAd());


        // Same scoring as Start: 87.4 km/h becomes 87 / 50 = 1 star.
        int starIndex = (int)crashSpeed / 50;
        if (starIndex > 3)
        {
            starIndex = 3;
        }

        // Saves only a strictly higher speed, so the best printed below already includes this
        // round.
        if (PlayerPrefs.GetFloat("HeadOnCarCrashSpeed") < crashSpeed)
        {
            PlayerPrefs.SetFloat("HeadOnCarCrashSpeed", crashSpeed);
        }

        GameEndPanel.Instance.SetStars(starIndex);
        GameEndPanel.Instance.PrintCurrentAndBestResult((int)crashSpeed, (int)PlayerPrefs.GetFloat("HeadOnCarCrashSpeed", 0), 150, "km/h");

        // Speed plus a random offset within ±70% of it, clamped to 0–100: at 100 km/h the sum is
        // 30–170, shown as 30–100.
        float CarDeform = Mathf.Clamp(crashSpeed + Random.Range((crashSpeed - crashSpeed * 0.3f) * -1, crashSpeed - crashSpeed * 0.3f), 0, 100);
        // Offset within ±50%: at 100 km/h the clamped sum is 50–100, so the chance is 0–50%; at 0
        // km/h it is 100%.
        float chanceToSurvive = 100 - Mathf.Clamp(crashSpeed + Random.Range((crashSpeed - crashSpeed * 0.5f) * -1, crashSpeed - crashSpeed * 0.5f), 0, 100);

        // += keeps each label's existing text and appends the value.
        CrashSpeedString.text += ((int)crashSpeed).ToString() + "km/h";
        CarDeformString.text += CarDeform + "%";
        ChanceToSurviveString.text += chanceToSurvive + "%";
        roundEndPanel.SetActive(true);
        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");

        PlayerPrefs.SetInt("SessionLevelsCompleted", PlayerPrefs.GetInt("SessionLevelsCompleted") + 1);

        StartCoroutine(DelayedAd());

    }

    IEnumerator DelayedAd()
    {

        // Realtime wait, so it is unaffected by the time scale.
        yield return new WaitForSecondsRealtime(1);

        rateUsPanel.SetActive(true);

    }





    public void Restart()
    {
        // Each exit hides the RCC canvas before SceneLoader changes the scene.
        RCCCAVNAS.SetActive(false);
        SceneLoader.Instance.LoadLevelByName(null);
    }

    public void Back2Garage()
    {
        RCCCAVNAS.SetActive(false);
        SceneLoader.Instance.LoadLevelByName("garage 1");
    }

    public void Quit2Menu()
    {
        RCCCAVNAS.SetActive(false);
        SceneLoader.Instance.LoadLevelByName("garage");
    }


}
