/*
 * Calls glassWallGameController.WallCrash on every collision with this object.
 */
using UnityEngine;

public class glassesCounter : MonoBehaviour {


	void OnCollisionEnter() {

		Debug.Log(transform.name + "Destroyed");

		glassWallGameController.Instance.WallCrash ();
	
	}
}
