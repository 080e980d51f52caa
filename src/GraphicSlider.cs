/*
 * Sets graphics quality from a slider: on first launch the slider is forced to 0 (low), later it
 * mirrors the current quality level. The label and quality level are then refreshed from the
 * slider, and the same two public methods serve as the slider's change handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicSlider : MonoBehaviour
{
    public int qualityLevel;
    public Slider qualitySlider;
    public Text qualityName;

    void Start()
    {
        if(PlayerPrefs.GetInt("FirstLaunch", 1) == 1)
        {
            qualitySlider.value = 0;
        }
        else
        {
            qualitySlider.value = QualitySettings.GetQualityLevel();
        }

        DisplayQualityName();
        ChangeQualityLevel();
        Debug.Log(qualityLevel);
    }

    public void ChangeQualityLevel()
    {
        // Only calls SetQualityLevel when the level differs; passing false leaves expensive
        // changes, such as anti-aliasing, unapplied.
        if (QualitySettings.GetQualityLevel() != qualitySlider.value)
        {
            QualitySettings.SetQualityLevel((int)qualitySlider.value, false);
        }
    }

    public void DisplayQualityName()
    {
        switch ((int)qualitySlider.value)
        {
            case 0:
                qualityName.text = "low";
                break;
            case 1:
                qualityName.text = "medium";
                break;
            case 2:
                qualityName.text = "high";
                break;
        }
    }

    void Update()
    {
    }
}
