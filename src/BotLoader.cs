/*
 * Activates one opponent car at start, with its AI controller off until EnableBot is called.
 */
using UnityEngine;

public class BotLoader : MonoBehaviour
{
    public static BotLoader Instance;

    public GameObject[] cars;

    private GameObject currCar;

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        string currCarName = PlayerPrefs.GetString("carName");

        // Picks the first car whose name differs from the player's saved car. If every name
        // matches, currCar stays null.
        for (int i = 0; i < cars.Length; i++)
        {
            if (currCarName != cars[i].name)
            {
                currCar = cars[i];
                currCar.SetActive(true);
                break;
            }
        }

        currCar.GetComponent<RCC_AICarController>().enabled = false;
    }

    public void EnableBot()
    {
        currCar.GetComponent<RCC_AICarController>().enabled = true;
    }
}
