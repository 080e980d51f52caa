using UnityEngine;

/// <summary>
/// Holds the selectable cars; the one saved under carName is switched on at start.
/// </summary>
public class finishCarContainer : MonoBehaviour
{
    public GameObject[] cars;
    // Use this for initialization
    void Start()
    {
        // Only the first car whose object name matches the saved carName is activated; the others
        // are left as the scene set them.
        string compareName = PlayerPrefs.GetString("carName");
        for (int i = 0; i < cars.Length; i++)
        {
            if (compareName == cars[i].name)
            {
                cars[i].SetActive(true);
                break;
            }
        }
	}
	
	// Update is called once per frame
	void Update()
    {
	
	}
}
