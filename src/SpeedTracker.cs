/*
 * Copies the current car's speed into the crash-test controller on the first trigger entry only.
 */
using UnityEngine;

public class SpeedTracker : MonoBehaviour {
	
	private bool check;
	void OnTriggerEnter()
	{
		if(!check) 
		{
			CrashTestGameController.Instance.speed = CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().speed;
			check = true;
		}
	}
	

}
