/*
 * Activates the opponent car named by the saved "carName" preference and sets its AI chase target
 * to the player's car; other scripts reach it through Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotCarContainer : MonoBehaviour
{

    public static BotCarContainer Instance;

    public GameObject[] cars;

    public Transform currCar;

    void Awake()
    {

        Instance = this;
    }


    void Start()
    {
        var carName = PlayerPrefs.GetString("carName");
        for (int i = 0; i < cars.Length; i++)
        {
            // Names must match exactly; if none match, no car is activated and currCar keeps its
            // previous value.
            if (carName == cars[i].name)
            {
                cars[i].SetActive(true);
                currCar = cars[i].GetComponent<Transform>();
                cars[i].GetComponent<RCC_AICarController>().targetChase = CarContainer.Instance.currCar.transform;
                break;
            }
        }
    }

    void Update()
    {
    

}
}
