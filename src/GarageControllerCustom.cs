/*
 * Activates the car whose name matches the "carName" preference and hands it to the RCC camera as
 * playerCar. One frame later it switches that camera to auto-rotate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GarageControllerCustom : MonoBehaviour {


	public static GarageControllerCustom Instance;

	public GameObject[] cars;

	public GameObject currCar;

	void Awake () {

		Instance = this;

		// Runs in Awake so currCar is chosen before Start reads it.
		var carName = PlayerPrefs.GetString ("carName");
		for (int i = 0; i < cars.Length; i++) {
			if (carName == cars [i].name) {
				
				cars [i].SetActive(true);
				currCar = cars [i];


				break;
			}
		}



	}

	// Use this for initialization
	void Start () {
		Debug.Log (PlayerPrefs.GetString ("carName"));
		FindObjectOfType<RCC_Camera> ().playerCar = currCar.transform;

		StartCoroutine (startAutoRotCamera ());
	}


	IEnumerator startAutoRotCamera() {
		// Delays the mode change until the end of the first frame.
		yield return new WaitForEndOfFrame ();

		FindObjectOfType<RCC_Camera> ().cameraMode = RCC_Camera.CameraMode.AUTOROT;
	}



	// Update is called once per frame
	void Update () {
		
	}
}
