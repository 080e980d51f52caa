/*
 * Drives the garage UI around the selected car. ShowGUI and HideGUI react to a car being selected
 * or deselected, StartEngineEpta and PlayerGetOut switch the driving controls on and off, and
 * PlayerGetIn closes the UI and loads the next scene. ShowGUI saves the car's name in PlayerPrefs
 * under "carName", which GarageControllerCustom and BotCarContainer match against their car
 * arrays. currCar must be set by ShowGUI before StartEngineEpta or PlayerGetOut runs, and
 * PlayerGetOut clears it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class GarageController : MonoBehaviour {


	[SerializeField]
	public GameObject TPSCanvas;

	[SerializeField]
	public GameObject realisticCarCanvas;

	[SerializeField]
	public Text MissionText;

	[SerializeField]
	public Text CarMarkText;

	[SerializeField]
	public Button GetInButton;




	[SerializeField]
	public Button GetOutButton;

    public Button StartEngineButton;

    public GameObject[] cars;

	public RCC_CarControllerV3 currCar;

	public Camera UICamera;

	public static GarageController Instance;

	/// <summary>
	/// Found in Start and hidden there; PlayerGetOut hides it again.
	/// </summary>
	GameObject carCamera;

	public GameObject CP;

	public GameObject TPSControls;

	public GameObject Controls;

	public GameObject CarStatsWindow;

	public GameObject Dashboard;

	public GameObject PauseBtn;

	public Image Acceleration;
	public Image Control;
	public Image TopSpeed;

	public Animator MissionAnim;

	public RCC_CustomizerExample CE;

	void Awake () {
		Instance = this;
	}
	// Use this for initialization
	void Start () {

		Analytics.CustomEvent ("player entered the garage");

		CP.SetActive (false);
		GetOutButton.gameObject.SetActive (false);
        StartEngineButton.gameObject.SetActive(false);

        // Caches the camera object before deactivating it, because FindObjectOfType no longer
        // returns it once it is inactive.
        carCamera = FindObjectOfType<RCC_Camera> ().gameObject;

		carCamera.SetActive (false);

	}



	public void ShowGUI(Transform car) {
		currCar = car.GetComponent<RCC_CarControllerV3> ();
		// Persists the choice so later scenes can activate the same car by name.
		PlayerPrefs.SetString ("carName", car.name);
		CarStatsWindow.gameObject.SetActive (true);
		GetInButton.interactable = true;
		// Enlarges the get-in button to 1.5x while a car is selected; HideGUI restores it to scale
		// 1.
		GetInButton.gameObject.transform.localScale = new Vector3 (1.5f, 1.5f, 1);

		// If the car has no CarStats component, the stat bars keep their previous fill.
		if (car.GetComponent<CarStats> () != null) {
			Acceleration.fillAmount = car.GetComponent<CarStats> ().AccelValue;
			Control.fillAmount = car.GetComponent<CarStats> ().ControlValue;
			TopSpeed.fillAmount = car.GetComponent<CarStats> ().TopSpeedValue;
		}

		// Only three car names set CarMarkText; any other name leaves the previous text.
		switch (car.name) {
		case "L06": CarMarkText.text = "lada 2106";
			break;
		case "L08": CarMarkText.text = "lada 2108";
			break;
		case "Z130": CarMarkText.text = "ZIL 130";
			break;

		}
	}

	public void HideGUI() {
		GetInButton.interactable = false;
		GetInButton.gameObject.transform.localScale = new Vector3 (1, 1, 1);
		CarStatsWindow.gameObject.SetActive (false);
		MissionText.text = "SELECT CAR FOR TEST";
	}

	public void StartEngineEpta() {
		MissionAnim.gameObject.SetActive (true);
		// Requires currCar from ShowGUI; with none set, this call throws.
		currCar.StartEngine ();
		StartEngineButton.gameObject.SetActive(false);
		MissionAnim.SetTrigger ("MissionChange");
		MissionText.text = "PREPARE CAR FOR TEST";
		CP.SetActive (true);

		Controls.SetActive (true);
		Dashboard.SetActive (true);
    }

	public void PlayerGetIn() {
		Analytics.CustomEvent ("player entered the car");

		TPSCanvas.SetActive (false);

		CloseUI ();
		SceneLoader.Instance.LoadNextScene ();

	}


	public void PlayerGetOut() {
		PauseBtn.SetActive (true);
		carCamera.SetActive (false);

		CarMarkText.gameObject.SetActive (true);

		TPSControls.SetActive (true);

		CP.SetActive (false);
		// Expects currCar to carry CarManeken and RCC_EnterExitCar; currCar is cleared right
		// after, so ShowGUI must run again before the next call.
		currCar.GetComponent<CarManeken> ().Maneken.SetActive (false);

		currCar.GetComponent<RCC_EnterExitCar> ().GetOut ();
		currCar = null;

        StartEngineButton.gameObject.SetActive(false);
        GetInButton.gameObject.SetActive (true);
		GetOutButton.gameObject.SetActive (false);

		Dashboard.SetActive (false);
	}


	public void CloseUI() {
		realisticCarCanvas.SetActive (false);
		TPSCanvas.SetActive (false);
		TPSControls.SetActive (false);
	}

}
