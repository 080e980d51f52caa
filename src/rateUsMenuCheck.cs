using UnityEngine;

/// <summary>
/// Same first-launch hiding as menuRateUsCheck, for another object.
/// </summary>
public class rateUsMenuCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("FirstLaunch", 1) == 1)
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
