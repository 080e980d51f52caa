/*
 * Singleton holding camera target transforms for the start, wheels, drive, body color and wheel
 * smoke color views.
 */
using UnityEngine;

public class CustomCamSystem : MonoBehaviour
{
    public static CustomCamSystem Instance;
    public Transform StartCamPosition;
    public Transform WheelsCamPos;
    public Transform DriveCamPos;
    public Transform BodyColorCamPos;
    public Transform WheelsSmokeColorCamPos;

    void Awake()
    {
        Instance = this;      
    }
}
