/*
 * Activates the car whose name matches the saved "carName" preference and makes it the camera's
 * player car. After 0.1 s it loads the customizer stats and switches the camera to cinematic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarContainer : MonoBehaviour {
	public static CarContainer Instance;
	public GameObject[] cars;
	public GameObject currCar;
	public RCC_CustomizerExample CE;

	void Awake ()
	{
		Instance = this;
		string name = PlayerPrefs.GetString("carName");
		// If no name matches, currCar stays null and no car is activated.
		for(int i=0;i <cars.Length; i++)
		{
			if (name==cars[i].name)
			{
				cars[i].SetActive(true);
				currCar=cars[i];
				FindObjectOfType<RCC_Camera>().playerCar = currCar.transform;
				break;
			}    
		}
		
	}

	private IEnumerator W84FixUp()
    {
        yield return new WaitForSeconds(0.1f);
        CE.LoadStats();
        FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.CINEMATIC);
    }

	void Start ()
	{
		StartCoroutine(W84FixUp());
	}

	void Update ()
	{
	}
}
