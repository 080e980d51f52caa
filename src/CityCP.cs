/*
 * Advances CityGameController's checkpoint when a collider tagged Player enters.
 */
using UnityEngine;

public class CityCP : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            CityGameController.Instance.NextCP();
        }
    }
}
