/*
 * Hides this object on enable once the rate-us button has been pressed.
 */
using UnityEngine;

public class rateUsCheck : MonoBehaviour
{
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("rateUsPressed", 0) == 1)
        {
            gameObject.SetActive(false);
        }
    }
}
