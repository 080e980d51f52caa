using UnityEngine;

public class DesertProps : MonoBehaviour {

	/// <summary>
	/// Every collision on this prop reports a crash, so one prop can report several times.
	/// </summary>
	void OnCollisionEnter() {


		Debug.Log(transform.name + "Destroyed");

		DesertGameCntrl.Instance.ObjectCrash ();

	}
}
