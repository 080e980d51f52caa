/*
 * Turns its RectTransform around z in 72-degree jumps, giving five positions per turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class simplerotate : MonoBehaviour {

    private RectTransform rectComponent;
    private Image imageComp;
    public float rotateSpeed = 200f;
    float currentvalue;
  
    void Start () {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
    }

    void Update()
    {
        currentvalue += Time.deltaTime * rotateSpeed;
        // Truncating to int makes the turn jump; a rotateSpeed of 2 gives about two jumps per
        // second.
        rectComponent.transform.rotation = Quaternion.Euler(0, 0, -72f * (int) currentvalue);
    }
}
