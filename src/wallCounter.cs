/*
 * Adds one to the controller's CrashedWallsCount on each collision this object enters.
 */
using UnityEngine;

public class wallCounter : MonoBehaviour {
	void OnCollisionEnter()
	{
		ManyWallsCTGameController.Instance.CrashedWallsCount+=1;
	}
}
