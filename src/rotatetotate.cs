/*
 * Spins its RectTransform about z by rotateSpeed degrees per second, turning the opposite way from
 * SimpleLoading, which uses a negated angle.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotatetotate : MonoBehaviour {

    private RectTransform rectComponent;
    private Image imageComp;
    public float rotateSpeed = 200f;
    bool up;
  
    void Start () {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
    }

    void Update()
    {
        float RotateAmount = rotateSpeed * Time.deltaTime;
        rectComponent.Rotate(0f, 0f, RotateAmount);
    }
}
