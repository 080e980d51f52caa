/*
 * Controls the glass-wall jump test. Start shows the saved best jump speed as stars.
 * BeginCountDown hands over the controls after 3.3 seconds. Jump records the car's speed and saves
 * any new best, and ShowRoundStat scores that speed and fills the end panel. trampolinetrigger
 * calls Jump and, five seconds later, ShowRoundStat, while glassesCounter calls WallCrash on each
 * glass hit. The best speed is kept in PlayerPrefs under "JumpSpeed".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class glassWallGameController : MonoBehaviour {

    public static glassWallGameController Instance;

    private int wallsCrashed;

    public Sprite emptyStar;

    public Sprite fullStar;

    public Image[] Stars;
    public Image[] EndStars;


    public GameObject dashboard;

    public GameObject controls;

    public GameObject pauseBtn;

    public GameObject rangeSlider;

    public GameObject MissionBack;

    public GameObject roundEndPanel;

    public GameObject rateUsPanel;

    public Text roundEndText;

    public Text Itog;
    public Text Mission;

    
    public Text startRecord;

    private float jumpSpeed;

    public Text CrashSpeedString;

    public Text CarDeformString;

    public Text ChanceToSurviveString;

    public Text CurrResult;

    void Awake () {
		Instance = this;
        // Hides the end panel in Awake so it is off before the first frame.
        roundEndPanel.SetActive(false);
	}

    void Start()
    {
        UnityEngine.Analytics.Analytics.CustomEvent("GlassWallsCrashTest started");
        wallsCrashed = 0;
        // trampolinetrigger lowers the time scale to 0.4, so it is reset here for a reloaded scene
        // to run at normal speed.
        if(Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }

        for (int i = 0; i < EndStars.Length; i++)
        {
            EndStars[i].sprite = emptyStar;
        }

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].sprite = emptyStar;
        }

        // Truncated best / 50, capped at 3: 149.9 becomes 149, which gives 2 stars.
        int starIndex = (int)PlayerPrefs.GetFloat("JumpSpeed", 0) / 50;
        if(starIndex > 3)
        {
            starIndex = 3;
        }

        for (int i = 0; i < starIndex; i++)
        {
            Stars[i].sprite = fullStar;
        }

        startRecord.text = ((int)PlayerPrefs.GetFloat("JumpSpeed", 0)).ToString() + "/" + "150" + " km/h";

    }

    public void BeginCountDown ()
    {
        StartCoroutine(AfterCountdown());
    }

    IEnumerator AfterCountdown ()
    {
        yield return new WaitForSeconds(0.3f);
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);
        yield return new WaitForSeconds(3);
        controls.SetActive(true);
        pauseBtn.SetActive(true);
        rangeSlider.SetActive(true);
        dashboard.SetActive(true);
    }

    public void Jump () {
        controls.SetActive(false);
        dashboard.SetActive(false);
        rangeSlider.SetActive(false);
        pauseBtn.SetActive(false);
        MissionBack.SetActive(false);
        jumpSpeed = CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().speed;
        // Saved here rather than in ShowRoundStat, so the best is already updated when the end
        // panel reads it.
        if (jumpSpeed > PlayerPrefs.GetFloat("JumpSpeed", 0))
        {
            PlayerPrefs.SetFloat("JumpSpeed", jumpSpeed);
        }
    }

    public void WallCrash ()
    {
        // Each glass hit starts another two-second delayed removal of FracturesClear's first
        // child.
        FracturesClear.Instance.ClearFractures ();
    }

    public void Restart () {
        SceneLoader.Instance.LoadLevelByName(null);
    }

    public void Quit2Garage () {
        SceneLoader.Instance.LoadLevelByName("garage 1");
    }

    public void Quit2Menu () {
        SceneLoader.Instance.LoadLevelByName("garage");
    }
    

    public void ShowRoundStat () {
        UnityEngine.Analytics.Analytics.CustomEvent("GlassWallsCrashTest FINISHED");
        StartCoroutine(DelayedAd());

        // For example, a jumpSpeed of 105.6 becomes 105 / 50 = 2 stars.
        int starIndex = (int)jumpSpeed / 50;
        if (starIndex > 3)
        {
            starIndex = 3;
        }

        GameEndPanel.Instance.SetStars(starIndex);
        GameEndPanel.Instance.PrintCurrentAndBestResult((int)jumpSpeed, (int)PlayerPrefs.GetFloat("JumpSpeed", 0), 150, "km/h");

        // Speed plus a random offset within ±70% of it, clamped to 0–100: at 60 km/h the sum is
        // 18–102, shown as 18–100.
        float CarDeform = Mathf.Clamp(jumpSpeed + Random.Range((jumpSpeed - jumpSpeed * 0.3f) * -1, jumpSpeed - jumpSpeed * 0.3f), 0, 100);
        // Offset within ±50%: at 60 km/h the clamped sum is 30–90, so the chance is 10–70%.
        float chanceToSurvive = 100 - Mathf.Clamp(jumpSpeed + Random.Range((jumpSpeed - jumpSpeed * 0.5f) * -1, jumpSpeed - jumpSpeed * 0.5f), 0, 100);

        // += appends to whatever label text is already there.
        CrashSpeedString.text += ((int)jumpSpeed).ToString() + "km/h";
        CarDeformString.text += CarDeform + "%";
        ChanceToSurviveString.text += chanceToSurvive + "%";
        roundEndPanel.SetActive(true);
        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");

        PlayerPrefs.SetInt("SessionLevelsCompleted", PlayerPrefs.GetInt("SessionLevelsCompleted") + 1);

    }


    IEnumerator DelayedAd() { 
            
        // Scaled-time wait; it starts after trampolinetrigger has restored the time scale to 1.
        yield return new WaitForSeconds(1);

        rateUsPanel.SetActive(true);

    }

}
