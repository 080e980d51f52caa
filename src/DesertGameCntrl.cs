/*
 * Runs the desert level, where the player smashes objects. Awake activates the saved car and
 * points the camera at it, and GameStart shows the controls after three seconds. Each ObjectCrash
 * or TriggerCrash adds one to the count and updates the progress text and the saved best. Reaching
 * TotalObjCount ends the round with the end panel, the rate-us panel and an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class DesertGameCntrl : MonoBehaviour
{
    public Text timer;
    public Text CurrProgress;
    int timerTime;
    public RCC_CustomizerExample CE;

    public static DesertGameCntrl Instance;
    public RCC_CarControllerV3 car;

    bool triggered;
    bool gameEnd;

    public GameObject dashboard;
    public GameObject control;
    public GameObject pauseBtn;
    public GameObject roundEndPanel;
    public GameObject RCCCAMERA;
    public GameObject missionText;

    public GameObject rateUsPanel;

    public GameObject[] cars;

    public int CrashedObjCount;

    public int TotalObjCount;
    public Text bestScore;

    bool statsShown;

    public Transform FractureRoot;

    public Sprite emptyStar;
    public Sprite fullStar;

    public Image[] Stars;


    void Awake()
    {
        // Set before anything else, so the level runs at normal speed even if time was left scaled
        // when the scene loaded.
        Time.timeScale = 1;

        Instance = this;
        control.SetActive(false);
        string currCarName = PlayerPrefs.GetString("carName");

        // Only the car whose name matches the saved carName is activated and tied to the camera;
        // with no match, car stays unset.
        for (int i = 0; i < cars.Length; i++)
        {
            if (currCarName == cars[i].name)
            {
                cars[i].SetActive(true);
                car = cars[i].GetComponent<RCC_CarControllerV3>();
                RCCCAMERA.GetComponent<RCC_Camera>().playerCar = car.transform;
                break;
            }
        }
    }
    void Start()
    {
        Analytics.CustomEvent("Desert started");
        Debug.Log(PlayerPrefs.GetInt("DesertObjsCrashed", 0).ToString());
        bestScore.text = PlayerPrefs.GetInt("DesertObjsCrashed", 0).ToString();

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].sprite = emptyStar;
        }

        // One star per third of the total, in integer division, capped at 3. With a total of 30,
        // 10 smashed earn 1 star. A TotalObjCount below 3 divides by zero.
        int count = Mathf.Min(PlayerPrefs.GetInt("DesertObjsCrashed", 0) / (TotalObjCount/3), 3);
        for (int i = 0; i < count; i++)
        {

                Stars[i].sprite = fullStar;
            
        }

        CurrProgress.text = CrashedObjCount + "/" + TotalObjCount;
    }

    public void GameStart()
    {
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown()
    {
        // Controls and pause stay hidden for three seconds after GameStart.
        yield return new WaitForSeconds(3f);
        control.SetActive(true);
        pauseBtn.SetActive(true);
    }

    void StartTimer()
    {
        StartCoroutine(Timer());
    }

    IEnumerator Timer()
    {
        timer.gameObject.SetActive(true);
        while (true)
        {
            // Counts down and stops at 0 rather than going negative; the text changes only while
            // counting.
            if (timerTime > 0)
            {
                timerTime--;
                timer.text = timerTime.ToString();
            }
            yield return new WaitForSeconds(1f);
        }
    }
    public void ObjectCrash()
    {
        CrashedObjCount++;
        CurrProgress.text = CrashedObjCount + "/" + TotalObjCount;

        // The best is saved on each hit that passes it, so progress counts even when the round is
        // left unfinished.
        if (PlayerPrefs.GetInt("DesertObjsCrashed", 0) < CrashedObjCount)
        {
            PlayerPrefs.SetInt("DesertObjsCrashed", CrashedObjCount);
        }
        // Only exact equality ends the round; since the count rises by one per hit, this fires as
        // the total is reached.
        if (CrashedObjCount == TotalObjCount)
        {
            GameEnd();
        }

        // Unlike TriggerCrash, this also clears the fracture pieces under FractureRoot.
        FractureRoot.GetComponent<FracturesClear>().ClearFractures();
    }

    public void TriggerCrash()
    {
        CrashedObjCount++;
        CurrProgress.text = CrashedObjCount + "/" + TotalObjCount;
        if (PlayerPrefs.GetInt("DesertObjsCrashed", 0) < CrashedObjCount)
        {
            PlayerPrefs.SetInt("DesertObjsCrashed", CrashedObjCount);
        }
        if (CrashedObjCount == TotalObjCount)
        {
            GameEnd();
        }
    }

    public void GameEnd()
    {
        Analytics.CustomEvent("Desert FINISHED");
        control.SetActive(false);
        dashboard.SetActive(false);
        pauseBtn.SetActive(false);
        missionText.SetActive(false);
        roundEndPanel.SetActive(true);
        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");
        ShowAd();
    }

    public void Restart()
    {
        SceneLoader.Instance.LoadLevelByName();
    }

    public void Back2Garage()
    {
        SceneLoader.Instance.LoadLevelByName("garage 1");
    }

    public void Quit2Menu()
    {
        SceneLoader.Instance.LoadLevelByName("garage");
    }

    public void ShowAd()
    {
        rateUsPanel.SetActive(true);  
        Advertisement.Show();
    }
}
