/*
 * Reports one trigger crash to DesertGameCntrl, then destroys its own object three seconds later;
 * anything entering during the first five seconds after Start is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DesertPropsTrigger : MonoBehaviour {

	/// <summary>
	/// Starts true so the trigger stays closed until Untrigger clears it.
	/// </summary>
	private bool triggered = true;

	// Use this for initialization
	void Start () {
		StartCoroutine (Untrigger ());
	}

	IEnumerator Untrigger () {

		yield return new WaitForSeconds (5f);

		triggered = false;


	}

	void OnTriggerEnter() {

		if (!triggered) {
			triggered = !triggered;

			Debug.Log (transform.name + "Destroyed");

			DesertGameCntrl.Instance.TriggerCrash ();

			StartCoroutine (Clear ());
		}

	}

	IEnumerator Clear() {
		yield return new WaitForSeconds (3);
		Destroy (gameObject);
	}
}
