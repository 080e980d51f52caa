/*
 * Highlights in green the button for the current steering input and forwards a new choice to
 * RCC_MobileButtons. The indexes are 0 for arrows, 1 for accelerometer and 2 for steering wheel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlButtons : MonoBehaviour
{
    public RCC_MobileButtons RCMB;

    public Image Arrows;
    public Image Acelerometr;
    public Image SteeringWheel;

    RCC_Settings RCCSettingsInstance;
    /// <summary>
    /// Looks up RCC_Settings.Instance once and reuses it after that.
    /// </summary>
    RCC_Settings RCCSettings
    {
        get
        {
            if (RCCSettingsInstance == null)
                RCCSettingsInstance = RCC_Settings.Instance;

            return RCCSettingsInstance;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The steering wheel setting wins over the accelerometer when both are on; with neither
        // on, arrows are highlighted.
        if (RCCSettings.useSteeringWheelForSteering)
        {
            SetButtonColor(2);
        }
        else
        {
            if (RCCSettings.useAccelerometerForSteering)
            {
                SetButtonColor(1);
            }
            else
            {
                SetButtonColor(0);
            }
        }
        
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeControl(int index)
    {
        RCMB.ChangeController(index);
        SetButtonColor(index);
    }

    void SetButtonColor(int index)
    {
        // All three buttons go white first, so an index outside 0 to 2 leaves none highlighted.
        ResetButtonsColor();
        switch (index)
        {
            case 0:
                Arrows.color = Color.green;
                break;
            case 1:
                Acelerometr.color = Color.green;
                break;
            case 2:
                SteeringWheel.color = Color.green;
                break;
            default:
                break;
        }

    }

    void ResetButtonsColor()
    {
                Arrows.color = Color.white;
                Acelerometr.color = Color.white;
                SteeringWheel.color = Color.white;
    }

}
