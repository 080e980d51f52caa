/*
 * Maps the player car's z onto a slider running from its start z to FinishPos and flags fast
 * reverse driving.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceSlider : MonoBehaviour {

	private Transform car;
	public float FinishPos;
	public Slider slider;
	public GameObject WrongWayText;

	// Use this for initialization
	void Start () 
	{
		car = null;
		GetCar();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(car != null)
		{
			// slider.value still holds last frame's z, so a lower z at a speed above 15 means the
			// car is moving backward.
			if(car.position.z < slider.value && car.GetComponent<RCC_CarControllerV3>().speed > 15)
			{
				WrongWayText.SetActive(true);
			}
			else
				WrongWayText.SetActive(false);
			slider.value = car.position.z;			
		}
		else{
			GetCar();
		}
	}

	private void GetCar()
	{
		car = FindObjectOfType<RCC_Camera>().playerCar;
		slider.minValue = car.position.z;
		slider.maxValue = FinishPos;
	}
}
