/*
 * Marks the chosen paint target by turning its button image green and the other white. Body color
 * is chosen at start.
 */
using UnityEngine;

using UnityEngine.UI;

public class PaintModeButtons : MonoBehaviour {
    public Image BodyColor, SmokeColor;

    void Start()
    {
        SelectBodyColor();
    }
    public void SelectBodyColor()
    {
        SmokeColor.color = Color.white;
        BodyColor.color = Color.green;
    }
    public void SelectSmokeColor()
    {
        SmokeColor.color = Color.green;
        BodyColor.color = Color.white;
    }
}
