/*
 * On each enable, the object stays visible only once three or more rounds have been counted, and
 * the count then resets to 0.
 */
using UnityEngine;

public class RateUsLevelEndCheck : MonoBehaviour
{

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("SessionLevelsCompleted") >= 3)
        {
            PlayerPrefs.SetInt("SessionLevelsCompleted", 0);
        }
        else
        {
            gameObject.SetActive(false);
        }

    }
}
