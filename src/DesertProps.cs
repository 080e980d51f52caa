using UnityEngine;

public class DesertProps : MonoBehaviour {

	private bool crashed;

	/// <summary>
	/// Only the first collision on this prop reports a crash.
	/// </summary>
	void OnCollisionEnter() {
		if (crashed) return;
		crashed = true;


		Debug.Log(transform.name + "Destroyed");

		DesertGameCntrl.Instance.ObjectCrash ();

	}
}
