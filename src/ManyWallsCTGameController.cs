/*
 * Runs the many-walls crash level. Awake activates the saved car and points the camera at it, and
 * GameStart reveals the driving UI after a delay. WallCollision, called by the pre-wall trigger,
 * slows time and records the crash speed. Update ends the round once the car nearly stops, and the
 * end camera then calls ShowRoundStat. That method scores walls from FractureRoot's children,
 * saves the best result and fills the result panel, and the buttons reload the scene or leave it
 * through SceneLoader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class ManyWallsCTGameController : MonoBehaviour {

	public RCC_CustomizerExample CE;
	public static ManyWallsCTGameController Instance;
	public RCC_CarControllerV3 car;
	/// <summary>
	/// triggered is set by WallCollision, and gameEnd makes Update call GameEnd a single time.
	/// </summary>
	bool triggered;
	bool gameEnd;
	public GameObject dashboard;
	public GameObject control;
	public GameObject RCCCAMERA;
	public GameObject GameEndCam;
	public GameObject pauseBtn;
	public GameObject roundEndPanel;
	public GameObject SlowMoButton;
	public GameObject rateUsPanel;
	public GameObject[] cars;
	public Transform lastWall;
	public int CrashedWallsCount;
	public int TotalWallsCount;


	public Text CrashSpeedString;
	public Text CarDeformString;
	public Text ChanceToSurviveString;
	public Text CurrResult;
	public Text Itog;
	public Text roundEndText;
	public Text bestResult;

	bool statsShown;

	public Transform FractureRoot;

	[Header("GameEnd GO")]
	public GameObject distanceSlider;

	[Header("GameEnd GO")]
	public GameObject RCCCAVNAS;

	public Sprite emptyStar;
	public Sprite fullStar;
	public Image[] Stars;
	public Image[] EndStars;

	float crashSpeed;


	void Awake ()
	{
		// Time.timeScale carries over between scenes, so slow motion left by a previous round is
		// reset here.
		Time.timeScale = 1;
		Instance = this;
		control.SetActive(false);
		string name = PlayerPrefs.GetString("carName");
		for(int i=0;i <cars.Length; i++)
		{
			if (name==cars[i].name)
			{
				cars[i].SetActive(true);
				car=cars[i].GetComponent<RCC_CarControllerV3>();
				RCCCAMERA.GetComponent<RCC_Camera>().playerCar = car.transform;
				break;
			}       
		}
		
	}

	void Start()
	{
		Analytics.CustomEvent("ManyWallsCrashTest started");
		StartCoroutine(CinCam());
		
		for(int i = 0; i < EndStars.Length; i++)
		{
			EndStars[i].sprite = emptyStar;			
		}

		for(int i = 0; i < Stars.Length; i++)
		{
			Stars[i].sprite = emptyStar;
		}

		// One star per TotalWallsCount/3 walls of the saved best, so TotalWallsCount must be at
		// least 3 or this divides by zero; with 12 walls and a best of 9, 9/4 gives 2 stars.
		int starsCount = PlayerPrefs.GetInt("WallsCrashed",0) / (TotalWallsCount/3);
		for(int i = 0; i < starsCount; i++)
			Stars[i].sprite = fullStar;	

		bestResult.text =PlayerPrefs.GetInt("WallsCrashed",0).ToString() + " /" + TotalWallsCount.ToString() + " walls";
	}

	private IEnumerator CinCam()
    {
        yield return new WaitForSeconds(0.1f);
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.CINEMATIC);
        CE.LoadStats();
    }

	public void GameStart()
	{
		StartCoroutine(Countdown());
    }

	private IEnumerator Countdown()
	{
		// The third-person camera comes on 0.3 s after GameStart, and the driving UI appears 3.3 s
		// after it.
		yield return new WaitForSeconds(0.3f);
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);
        yield return new WaitForSeconds(3f);
		
        control.SetActive(true);
		pauseBtn.SetActive(true);
        distanceSlider.SetActive(true);
        dashboard.SetActive(true);
	}

    void Update ()
	{
		if (!gameEnd && triggered)
		{
			// A speed below 3 counts as stopped and ends the round; between 3 and 30, time is
			// raised from the crash's 0.3 to 0.7.
			if (car.speed<3)
			{
				gameEnd=true;
				GameEnd();
			}
			if (!gameEnd && triggered && car.speed < 30)
			{
				Time.timeScale = 0.7f;
			}
		}
	}



	
	public void WallCollision()
	{
		FindObjectOfType<RCC_Camera>().TPSDistance = 15;
		distanceSlider.SetActive(false);
		Time.timeScale=0.3f;
		triggered=true;
		dashboard.SetActive(false);
		control.SetActive(false);
		pauseBtn.SetActive(false);
		RCCCAMERA.GetComponent<RCC_Camera>().TPSDistance=6;
		RCCCAMERA.GetComponent<RCC_Camera>().TPSHeight=3;
		SlowMoButton.SetActive(true);
		// Speed is sampled at the trigger, before impact, and feeds the deformation and survival
		// figures in ShowRoundStat.
		crashSpeed=car.speed;
	}

	IEnumerator DelayedGameEnd()
	{
		// After 2.5 s the driving camera is replaced by the end camera, whose finished slide calls
		// ShowRoundStat.
		yield return new WaitForSeconds(2.5f);
		SlowMoButton.SetActive(false);
		RCCCAMERA.SetActive(false);
		GameEndCam.SetActive(true);
		GameEndCam.GetComponent<CameraSlide>().StartSlide();
	}
	void GameEnd()
	{
		StartCoroutine(DelayedGameEnd());
	}
	public void ShowRoundStat()
	{
		// Crashed walls are counted as children of FractureRoot, capped at TotalWallsCount; this
		// overwrites anything wallCounter added.
		CrashedWallsCount=FractureRoot.childCount;
		if (CrashedWallsCount>TotalWallsCount)
		{
			CrashedWallsCount=TotalWallsCount;
		}
		// CameraSlide calls this on every frame after it arrives, so statsShown keeps saving and
		// UI setup to the first call.
		if (!statsShown)
		{
			statsShown=true;

			Analytics.CustomEvent("ManyWallsCrashTest FINISHED");
			StartCoroutine(DelayedAd());

			if (PlayerPrefs.GetInt("WallsCrashed")<CrashedWallsCount)
			{
				PlayerPrefs.SetInt("WallsCrashed",CrashedWallsCount);
			}
			// One star per 4 walls, capped at 3; for example, 9 walls gives 2 stars and 14 gives
			// 3.
			int starsCount=CrashedWallsCount/4;
			
			if(starsCount>3)
			{
				starsCount=3;
			}
			
			GameEndPanel.Instance.SetStars(starsCount);
			GameEndPanel.Instance.PrintCurrentAndBestResult(CrashedWallsCount,PlayerPrefs.GetInt("WallsCrashed",0),TotalWallsCount,"walls" );
			// Crash speed plus random noise within ±70% of it, clamped to 0..100; a speed of 50
			// yields 15 to 85.
			float deformPercent=Mathf.Clamp(crashSpeed+Random.Range((crashSpeed-crashSpeed*0.3f)*-1,crashSpeed-crashSpeed*0.3f), 0, 100);
			// Uses ±50% noise before subtracting from 100; a speed of 60 gives 30 to 90, so the
			// survival chance is 10 to 70.
			float chanceToSurvive=100-Mathf.Clamp(crashSpeed+Random.Range((crashSpeed-crashSpeed*0.5f)*-1,crashSpeed-crashSpeed*0.5f), 0, 100);
			// These texts are appended with +=, so their existing text acts as a label prefix.
			CrashSpeedString.text+=(int)crashSpeed+"km/h";
			CarDeformString.text+=deformPercent+"%";
			ChanceToSurviveString.text+=chanceToSurvive+"%";
			roundEndPanel.SetActive(true);
			roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");
			// Counts finished rounds in the "SessionLevelsCompleted" preference.
			PlayerPrefs.SetInt("SessionLevelsCompleted",PlayerPrefs.GetInt("SessionLevelsCompleted")+1);
		}
	}
	
	private IEnumerator DelayedAd()
	{
		yield return new WaitForSeconds(1f);
		rateUsPanel.SetActive(true);
	}

	public void Restart()
	{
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
