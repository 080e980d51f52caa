using UnityEngine;

/// <summary>
/// Shows the dummy selected by the saved index, with 0 as the default.
/// </summary>
public class CarManekenLoad : MonoBehaviour
{
    public GameObject[] Manekens;

    void Start()
    {
        // A saved index outside Manekens throws.
        Manekens[PlayerPrefs.GetInt("Maneken", 0)].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
