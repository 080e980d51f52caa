/*
 * On any trigger contact, sets the given camera's far clip plane to 250.
 */
using UnityEngine;

public class rampTrigger : MonoBehaviour
{
    public Camera cam;

    private void OnTriggerEnter()
    {
        cam.farClipPlane = 250;
    }
}
