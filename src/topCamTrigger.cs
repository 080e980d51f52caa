/*
 * Trigger zones that switch the RCC camera on any contact: a start zone switches to top view and
 * an end zone switches back to third-person.
 */
using UnityEngine;

public class topCamTrigger : MonoBehaviour
{
    public enum StartEnd 
    {
        start, end
    }
    public StartEnd triggerType;
    void OnTriggerEnter()
    {
        switch(triggerType)
        {
            case StartEnd.start:
                FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TOP);
                break;
            case StartEnd.end:
                FindObjectOfType<RCC_Camera>().ChangeCamera(RCC_Camera.CameraMode.TPS);

                break;
        }

    }
}
