/*
 * Reacts to the first trigger contact on this object by telling the active scene's crash-test
 * controller about the impact. Seven real-time seconds later it restores normal time, shows that
 * controller's round stats and takes control away from the current car. The scene name picks the
 * controller; any other scene gets only the delay and the control lock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ImpactTrigger : MonoBehaviour {
    /// <summary>
    /// Keeps later contacts from running Impact or the end coroutine again.
    /// </summary>
    bool triggered;
    void OnTriggerEnter()
    {
        if (!triggered)
        {
            Debug.Log("triggered");

            switch (SceneManager.GetActiveScene().name)
            {
                case "SideImpactCrashTest":
                    SideImpactGameController.Instance.Impact();
                    break;
                case "SideImpact2CarsCrashTest":
                    SideImpact2CarsGameController.Instance.Impact();
                    break;
                case "RampCrashTest":
                    RampCrashTestGameController.Instance.Impact();
                    break;
            }

            triggered = true;
            StartCoroutine(gameEnd());
        }
    }
    IEnumerator gameEnd()
    {
        // A real-time wait, so the slowed timeScale set on impact in the two-car scene does not
        // stretch the delay.
        yield return new WaitForSecondsRealtime(7f);
        Time.timeScale = 1f;

        switch (SceneManager.GetActiveScene().name)
        {
            case "SideImpactCrashTest":
                SideImpactGameController.Instance.ShowRoundStat();
                break;
            case "SideImpact2CarsCrashTest":
                SideImpact2CarsGameController.Instance.ShowRoundStat();
                break;
            case "RampCrashTest":
                RampCrashTestGameController.Instance.ShowRoundStat();
                break;
        }

        CarContainer.Instance.currCar.GetComponent<RCC_CarControllerV3>().canControl = false;
    }
}
