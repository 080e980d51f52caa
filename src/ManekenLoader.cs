/*
 * Places this object at the first spawn point on the first load and at the second on every later
 * load. It then activates the Maneken saved by the chooser and clears the FirstLaunch flag that
 * the menu and settings check.
 */
using UnityEngine;

public class ManekenLoader : MonoBehaviour
{
    public GameObject[] Manekens;
    public Transform SP1;
    public Transform SP2;

    // Use this for initialization
    void Start()
    {

        // A saved value other than 1 or 2 leaves the transform where the scene placed it.
        switch (PlayerPrefs.GetInt("SpawnPoint", 1))
        {
            case 1:
                transform.position = SP1.position;
                transform.rotation = SP1.rotation;
                break;
            case 2:
                transform.position = SP2.position;
                transform.rotation = SP2.rotation;
                break;
        }

        // The chooser's saved index is used directly as a position in this array.
        Manekens[PlayerPrefs.GetInt("Maneken", 0)].SetActive(true);
        PlayerPrefs.SetInt("SpawnPoint", 2);
        PlayerPrefs.SetInt("FirstLaunch", 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
