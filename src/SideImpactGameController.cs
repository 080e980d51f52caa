/*
 * Runs one single-car side-impact round, with its best speed saved under SideImpactSpeed. Start
 * sets up stars and record text from that best, and BeginCountDown turns on the driving UI after a
 * delay. Impact, from ImpactTrigger, hides that UI and keeps the speed if it beats the best;
 * unlike the two-car round, it leaves timeScale unchanged. ShowRoundStat later turns impactSpeed
 * into stars, random damage figures and the end panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class SideImpactGameController : MonoBehaviour
{
    public static SideImpactGameController Instance;

    public Sprite emptyStar, fullStar;
    public Image[] Stars;
    public Image[] EndStars;

    public GameObject dashboard, controls, pauseBtn, rangeSlider, MissionBack, rateUsPanel;

    public GameObject roundEndPanel;
    public Text roundEndText, Itog, Mission;
    public Text startRecord;
    private float impactSpeed;

    public Text CrashSpeedString, CarDeformString, ChanceToSurviveString, CurrResult;

    void Awake()
    {
        Instance = this;
        roundEndPanel.SetActive(false);
    }
    
    void Start()
    {
        Analytics.CustomEvent("SideImpactCrashTest started");
        // Starts the round at normal speed, whatever scale was left before.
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

        // Divides before casting: a best of 209.5 gives 2 stars and 210 gives 3.
        int starsCount = (int)(PlayerPrefs.GetFloat("SideImpactSpeed",0) /70) ;
        Debug.Log(starsCount);
        if (starsCount > 3)
        {
            starsCount = 3;
        }
        for (int i = 0; i < starsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        // Shows the best as a whole number over 210, the three-star speed.
        startRecord.text = ((int)PlayerPrefs.GetFloat("SideImpactSpeed", 0)).ToString()+ "/210 km/h"; 
    }
    public void BeginCountDown()
    {
        StartCoroutine(AfterCountdown());
    }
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
        controls.SetActive(false);
        dashboard.SetActive(false);
        rangeSlider.SetActive(false);
        pauseBtn.SetActive(false);
        MissionBack.SetActive(false);
        // Captured here and read again by ShowRoundStat.
        impactSpeed = CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().speed;
        if (impactSpeed > PlayerPrefs.GetFloat("SideImpactSpeed", 0))
        {
            PlayerPrefs.SetFloat("SideImpactSpeed", impactSpeed);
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
        Analytics.CustomEvent("SideImpactCrashTest FINISHED");
        StartCoroutine(DelayedAd());

        // Integer division of the truncated speed: 70–139 km/h earns 1 star and 140–209 earns 2.
        int starsCount = (int)impactSpeed / 70;

        if (starsCount > 3)
        {
            starsCount = 3;
        }

        GameEndPanel.Instance.SetStars(starsCount);
        GameEndPanel.Instance.PrintCurrentAndBestResult((int)impactSpeed, (int)PlayerPrefs.GetFloat("SideImpactSpeed", 0), 210, "km/h");

        // At 80 km/h the offset range is ±56, so deformation falls between 24 and 100 after
        // clamping.
        float deformPercent = Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.3f) * -1, impactSpeed - impactSpeed * 0.3f),0,100);

        // At 80 km/h the offset is ±40, giving 40–100 after clamping and a survival chance of
        // 0–60%.
        float chanceToSurvive = 100 - Mathf.Clamp(impactSpeed + Random.Range((impactSpeed - impactSpeed * 0.5f) * -1, impactSpeed - impactSpeed * 0.5f),0,100);

        // Appended, so the label the scene gave this text stays in front.
        CrashSpeedString.text += (int)impactSpeed + "km/h";

        CarDeformString.text += deformPercent + "%";

        ChanceToSurviveString.text += chanceToSurvive + "%";


        roundEndPanel.SetActive(true);

        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");

        // Counted toward the every-third-round rate-us check.
        PlayerPrefs.SetInt("SessionLevelsCompleted", PlayerPrefs.GetInt("SessionLevelsCompleted") + 1);

    }
    /// <summary>
    /// Shows the rate-us panel after one scaled second.
    /// </summary>
    IEnumerator DelayedAd()
    {
        yield return new WaitForSeconds(1);
        rateUsPanel.SetActive(true);
    }
}
