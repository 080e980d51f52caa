using UnityEngine;

/// <summary>
/// Hides the rate-us button on the first launch.
/// </summary>
public class menuRateUsCheck : MonoBehaviour
{
    void Start()
    {
        if(PlayerPrefs.GetInt("FirstLaunch", 1) == 1)
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
