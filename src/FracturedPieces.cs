/*
 * Destroys its own object one scaled-time second after it is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FracturedPieces : MonoBehaviour {

	void OnEnable() {
		StartCoroutine (DelayedSelfDestroy ());
	}

	IEnumerator DelayedSelfDestroy() {
		yield return new WaitForSeconds (1);

		Destroy (gameObject);
	}
}
