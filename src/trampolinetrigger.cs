/*
 * On entering the trigger, records the jump and switches to the slow-motion follow camera. Five
 * seconds later it restores time, shows the round results and takes control away from the player.
 */
using UnityEngine;
using System.Collections;

public class trampolinetrigger : MonoBehaviour {
	public CameraFollow CamFol;


	void Start() {
        
    }

	void OnTriggerEnter() {

        glassWallGameController.Instance.Jump();


        // Without an active RCC camera, only Jump runs and the round is not ended from here.
        if (FindObjectOfType<RCC_Camera>())
        {
            CamFol.target = FindObjectOfType<RCC_Camera>().playerCar;
            FindObjectOfType<RCC_Camera>().gameObject.SetActive(false);
            CamFol.gameObject.SetActive(true);

            CamSlide.Instance.StartSlide(CamFol.target);
            Time.timeScale = 0.4f;

            StartCoroutine (gameEnd ());
        }

        

    }

	IEnumerator gameEnd() {
		// At a 0.4 time scale, this scaled wait lasts about 12.5 real seconds.
		yield return new WaitForSeconds (5);

		Time.timeScale = 1;

		glassWallGameController.Instance.ShowRoundStat();

		CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3> ().canControl = false;

	}
}
