/// <summary>
/// Привешивается на любой объект и после определенного времени AutoDestrTime он самоуничтожает
/// </summary>

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Destroys its own object AutoDestrTime seconds after being enabled.
/// </summary>
public class SelfDestructionByTimer : MonoBehaviour {

	[SerializeField]
	private float AutoDestrTime = 1;


	void OnEnable() {
		// Each enable starts its own timer, with the delay in scaled game time.
		StartCoroutine (SelfDestrByTimer (AutoDestrTime));
	}

	IEnumerator SelfDestrByTimer(float time) {
		yield return new WaitForSeconds (time);

		Destroy (gameObject);
	}
}
