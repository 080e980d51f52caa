/*
 * Fills an Image from empty at speed per second and restarts from empty once it is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingbar : MonoBehaviour {

    private RectTransform rectComponent;
    private Image imageComp;
    public float speed;

    // Use this for initialization
    void Start () {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
        imageComp.fillAmount = 0.0f;
    }

    void Update() {
        // The Image setter clamps fillAmount to 1, so this exact comparison eventually matches and
        // the loop restarts.
        if (imageComp.fillAmount != 1)
        {
            imageComp.fillAmount = imageComp.fillAmount + Time.deltaTime * speed;
        }
        else imageComp.fillAmount = 0.0f;
    }
}
