/*
 * Shows a 3-2-1 sprite countdown with a beep each second, then switches to the third-person camera
 * and plays the go sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CountdownTimer : MonoBehaviour {

	public Sprite[] numerical;
	public Image timerIcon;

	void Start()
	{
		SoundManager.SetSoundVolume(0.5f);
		timerIcon.gameObject.SetActive(false);
	}

	public void StartCountdown()
	{
		timerIcon.gameObject.SetActive(true);
		StartCoroutine(Timer());
	}

	IEnumerator Timer(){
        int time = 3;

        while (time > 0)
		{
			// numerical needs at least three sprites, because time 3, 2 and 1 picks elements 2, 1
			// and 0.
			timerIcon.sprite = numerical[time-1];
			Debug.Log("Time: " + time);
			SoundManager.PlaySound("pip");
			yield return new WaitForSeconds(1f);
			time--;
		}
		FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);
		SoundManager.PlaySound("GO");
		timerIcon.gameObject.SetActive(false);
            
    }
}
