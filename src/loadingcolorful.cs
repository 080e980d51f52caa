/*
 * Repeatedly fills an Image from empty to full at speed per second, then starts again from empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingcolorful : MonoBehaviour {

    private RectTransform rectComponent;
    private Image imageComp;
    public float speed;

    void Start () {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
        imageComp.fillAmount = 0.0f;
    }

    void Update()
    {
        // fillAmount is clamped to 1 when set, which lets this equality test end each cycle.
        if (imageComp.fillAmount != 1)
        {
            imageComp.fillAmount = imageComp.fillAmount + Time.deltaTime * speed;
        }
        else imageComp.fillAmount = 0.0f;
    }
}
