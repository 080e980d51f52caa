/*
 * Two seconds after ClearFractures is called, destroys the first child of this object;
 * glassWallGameController reaches it through Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class FracturesClear : MonoBehaviour {

	public static FracturesClear Instance;

	void Awake() {
		Instance = this;
	}

	public void ClearFractures() {
		StartCoroutine ("ClearChildren");
	}

	IEnumerator ClearChildren()  {

		Debug.Log ("Clear start");

		yield return new WaitForSeconds (2);

		Destroy (transform.GetChild (0).gameObject);
	}

}
