/*
 * Runs a timed city drive in which the player passes the CP objects in order while a one-second
 * timer measures the run. At the last checkpoint the car stops, 1 to 3 stars are shown for the
 * time, the best time is kept under CityTime, and an ad follows. Start shows the stars for the
 * stored record, StartTimer begins counting, and CityCP triggers call NextCP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CityGameController : MonoBehaviour
{
    public static CityGameController Instance;
    int time;
    public Text timerText;

    public Text startRecord;
    public Text endResult;
    public Text Itog;
    public GameObject controls;
    public GameObject pauseBtn;
    public GameObject mission;
    public GameObject dashboard;
    public GameObject rateUsPanel;

    public Sprite emptyStar;
    public Sprite fullStar;

    public Image[] Stars;
    public Image[] EndStars;

    public GameObject[] CP;
    int currCP;

    public Animator gameEndPanel;

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        Analytics.CustomEvent("DriveTest started");
        // Starts at -3, so the first three timer ticks cover the countdown; controls appear when
        // it reaches 0.
        time = -3;

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].sprite = emptyStar;
        }

        for (int i = 0; i < EndStars.Length; i++)
        {
            EndStars[i].sprite = emptyStar;
        }




        int count = 0;
        // Stars come from the stored best time: 120 s or less gives 3, 121 to 150 gives 2, and
        // slower gives 1. With no record, the default 300 gives 1.
        if (PlayerPrefs.GetInt("CityTime", 300) <= 120)
        {
            count = 3;
        }
        if (PlayerPrefs.GetInt("CityTime", 300) > 120 && PlayerPrefs.GetInt("CityTime", 300) <= 150)
        {
            count = 2;
        }
        if (PlayerPrefs.GetInt("CityTime", 300) > 150)
        {
            count = 1;
        }


        for (int i = 0; i < count; i++)
        {
            Stars[i].sprite = fullStar;
        }


        startRecord.text = PlayerPrefs.GetInt("CityTime", 300).ToString() + " seconds";


        // The cinematic view is set 0.1 s after start and stays until Timer switches to third
        // person.
        StartCoroutine(W84FixUp());


        currCP = 0;
        CP[currCP].SetActive(true);
        timerText.text = 0.ToString();

    }
    public void NextCP()
    {
        // Each call hides the previous checkpoint and shows the next; the call made at the last
        // one ends the game instead.
        if (currCP < CP.Length - 1)
        {
            currCP++;
            CP[currCP - 1].SetActive(false);
            CP[currCP].SetActive(true);
        }
        else
        {
            GameEnd();
        }
    }

    void GameEnd()
    {
        Analytics.CustomEvent("DriveTest FINISHED");
        CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().canControl = false;
        // Stopping by name works because StartTimer starts Timer with the same string.
        StopCoroutine("Timer");
        controls.SetActive(false);
        pauseBtn.SetActive(false);
        mission.SetActive(false);
        dashboard.SetActive(false);
        int count = 0;
        // Uses the same thresholds as Start, here applied to this run's time.
        if (time <= 120)
        {
            count = 3;
        }
        if (time > 120 && time <= 150)
        {
            count = 2;
        }
        if (time > 150)
        {
            count = 1;
        }

        for (int i = 0; i < count && i < EndStars.Length; i++)
        {
            EndStars[i].sprite = fullStar;
        }

        if (count >= 1)
        {
            Itog.text = "Successfull";
            Itog.color = Color.green;

        }
        else
        {
            Itog.color = Color.red;
            Itog.text = "not Successfull";
        }

        gameEndPanel.SetTrigger("gameEnd");

        endResult.text = "finish time: " + time.ToString() + " seconds";

        // A lower time is better, so the record is replaced only by a faster run.
        if (PlayerPrefs.GetInt("CityTime", 300) > time)
        {
            PlayerPrefs.SetInt("CityTime", time);
        }

        StartCoroutine(DelayedAd());
    }

    public void StartTimer()
    {
        StartCoroutine("Timer");
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(.3f);

        // The camera goes to third person after 0.3 s, and again when the countdown ends.
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);

        while (true)
        {
            yield return new WaitForSeconds(1f);
            time++;
            // At 0 the countdown is over and controls and pause appear. The text shows only
            // positive times, so it stays at 0 until then.
            if (time == 0)
            {
                controls.SetActive(true);
                pauseBtn.SetActive(true);
                FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);
            
        }
            if (time > 0)
            {
            timerText.text = time.ToString();
         }
        }
    }

    IEnumerator DelayedAd()
    {
        yield return new WaitForSeconds(1f);
        rateUsPanel.SetActive(true);
    Advertisement.Show();
}

    public void SetCinematicCamera()
    {
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.CINEMATIC);
    }
    IEnumerator W84FixUp()
    {
        yield return new WaitForSeconds(.1f);
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.CINEMATIC);
    }

    public void Restart()
    {
        SceneLoader.Instance.LoadLevelByName();
    }

    public void Quit2Garage()
    {
        SceneLoader.Instance.LoadLevelByName("garage 1");
    }
}
