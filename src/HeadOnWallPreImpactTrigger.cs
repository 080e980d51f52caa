/*
 * When something enters the trigger, it runs the round's impact once, takes control away from the
 * current car, and three seconds later restores normal time scale and opens the round statistics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeadOnWallPreImpactTrigger : MonoBehaviour
{
    /// <summary>
    /// Set on first entry so that further colliders entering cannot repeat the impact or the end of
    /// the round.
    /// </summary>
    bool triggered;

    void OnTriggerEnter()
    {
        if (!triggered)
        {
            triggered = true;
            HeadOnWallCrashTestGameController.Instance.Impact();
            CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().canControl = false;
            StartCoroutine(gameEnd());
        }
    }

    IEnumerator gameEnd()
    {
        yield return new WaitForSeconds(3f);
        Time.timeScale = 1f;
        HeadOnWallCrashTestGameController.Instance.ShowRoundStat();
        CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().canControl = false;
    }
}
