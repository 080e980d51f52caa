/*
 * Any trigger entry starts the many-walls crash sequence through WallCollision.
 */
using UnityEngine;

public class preWalltrigger : MonoBehaviour {
	void OnTriggerEnter()
	{
		Debug.Log("car entered the trigger");
		ManyWallsCTGameController.Instance.WallCollision();
	}
}
