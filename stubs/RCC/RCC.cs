// Plain stand-in for the Realistic Car Controller package: a car that moves at the speed it is
// given, an AI that turns toward its target, the camera's modes and the settings that src/ reads.
using System;
using UnityEngine;
using UnityEngine.UI;

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>km/h, without a sign; direction is -1 while reversing.</summary>
    public float speed;
    public int direction = 1;
    public bool canControl = true;
    public float NoS = 100;

    public void StartEngine() => Debug.Log(name + ": engine started");

    void Update() => transform.position = transform.position + transform.forward * (direction * speed / 3.6f * Time.deltaTime);
}

public class RCC_AICarController : MonoBehaviour
{
    public Transform targetChase;

    void Update()
    {
        if (targetChase != null) transform.LookAt(targetChase);
    }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, CINEMATIC, TOP, AUTOROT }
    public CameraMode cameraMode;
    public Transform playerCar;
    public float TPSDistance = 6;
    public float TPSHeight = 2;

    public void ChangeCamera(CameraMode mode) => cameraMode = mode;
}

public class RCC_Settings
{
    public enum BehaviorType { Simulator, Racing, SemiArcade, Drift, Fun, Custom }
    static RCC_Settings instance;
    public static RCC_Settings Instance => instance ?? (instance = new RCC_Settings());
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
    public BehaviorType behaviorType = BehaviorType.Custom;
}

public class RCC_MobileButtons : MonoBehaviour
{
    /// <summary>0 arrows, 1 accelerometer, 2 steering wheel.</summary>
    public void ChangeController(int index)
    {
        RCC_Settings.Instance.useAccelerometerForSteering = index == 1;
        RCC_Settings.Instance.useSteeringWheelForSteering = index == 2;
    }
}

public class RCC_DashboardInputs : MonoBehaviour
{
    public RCC_CarControllerV3 carController;

    /// <summary>Follows the car that the camera follows.</summary>
    void Update()
    {
        var camera = FindObjectOfType<RCC_Camera>();
        if (camera != null && camera.playerCar != null) carController = camera.playerCar.GetComponent<RCC_CarControllerV3>();
    }
}

public class RCC_EnterExitCar : MonoBehaviour
{
    public void GetOut()
    {
        GetComponent<RCC_CarControllerV3>().canControl = false;
        Debug.Log(name + ": driver got out");
    }
}

public class RCC_CustomizerExample : MonoBehaviour
{
    public void LoadStats() => Debug.Log("customization loaded");
}

public class ColorPickerBySliders : MonoBehaviour
{
    public Color color;
    public Slider redSlider, greenSlider, blueSlider;

    void Update() => color = new Color(redSlider.value, greenSlider.value, blueSlider.value);
}
