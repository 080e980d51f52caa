/*
 * Switches between normal time and SlowedTime and labels the state; Update shows ON for any time
 * scale other than 1, including one set by other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlowMoOnOff : MonoBehaviour {

	public Text OnOff;
	[Range(0.1f,1f)] public float SlowedTime=0.3f;

	void Start()
	{
		if (Time.timeScale!=1)
		{
			OnOff.text="SlowMo: ON";
		}
		else 
		{
			OnOff.text="SlowMo: OFF";
		}
	}

	void Update()
	{
		if (Time.timeScale!=1)
		{
			OnOff.text="SlowMo: ON";
		}
		else 
		{
			OnOff.text="SlowMo: OFF";
		}
	}


	public void ToggleSlowMo()
	{
		if(Time.timeScale != 1)
		{
			OnOff.text="SlowMo: OFF";
			Time.timeScale=1;
		}
		else
		{
			OnOff.text="SlowMo: ON";
			Time.timeScale=SlowedTime;
		}
	}
}
