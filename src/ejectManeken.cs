/*
 * On the first collision with an object tagged "wall", slows time to 0.4 and hides the seated
 * Maneken. It then swaps the RCC camera for the follow camera and launches the ragdoll driver
 * forward and upward at a speed based on the car's.
 */
using UnityEngine;

public class ejectManeken : MonoBehaviour {


	public Character ejectedDriver;
	private bool firstCollision;
	public CameraFollow CamFol;
	public float force_mult = 0.5f;


	/// <summary>
	/// Only the first wall hit ejects.
	/// </summary>
	public void OnCollisionEnter(Collision collision) {
		if (!firstCollision && collision.gameObject.tag == "wall") {
			firstCollision = true;
			Debug.Log ("EJECT COLLISION");
			
			EjectDriver();


		}
	}


	public void EjectDriver() {

		Time.timeScale = 0.4f;

		GetComponent<CarManeken> ().Maneken.SetActive (false);

		if (FindObjectOfType<RCC_Camera>()) {
			FindObjectOfType<RCC_Camera> ().cameraMode = RCC_Camera.CameraMode.TOP;
			FindObjectOfType<RCC_Camera> ().gameObject.SetActive (false);
			CamFol.gameObject.SetActive (true);
			CamFol.target = ejectedDriver.hips.transform;
		}

		ejectedDriver.gameObject.SetActive (true);

		// Unparenting lets the ragdoll move free of the car.
		ejectedDriver.transform.parent = null;
		ejectedDriver.transform.position = new Vector3(ejectedDriver.transform.position.x, ejectedDriver.transform.position.y, ejectedDriver.transform.position.z +5);

		// Velocity is (forward + 0.7 up) × speed × force_mult: for a level car at speed 100 with
		// the default 0.5, the forward part is 50 and the upward part 35.
		ejectedDriver.hips.velocity = (transform.forward.normalized + new Vector3(0, 0.7f, 0)) * GetComponent<RCC_CarControllerV3>().speed * force_mult;

		CamSlide.Instance.StartSlide (ejectedDriver.hips.transform);


	}

}
