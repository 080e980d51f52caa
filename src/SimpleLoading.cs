using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spinner turning the opposite way to rotatetotate, in rotateSpeed degrees per second.
/// </summary>
public class SimpleLoading : MonoBehaviour {

    private RectTransform rectComponent;
    private Image imageComp;
    public float rotateSpeed = 200f;

    // Use this for initialization
    void Start () {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update ()
    {
        // The negative angle reverses the direction of rotation.
        rectComponent.Rotate(0f, 0f, - (rotateSpeed * Time.deltaTime));
    }
}
