using UnityEngine;

/// <summary>
/// Applies the picked slider colour to the current garage car's body material.
/// </summary>
public class CarBodyColor : MonoBehaviour
{
    public Material CarBodyMaterial;
    public ColorPickerBySliders ColorPicker;

    public Color color;
    // Start is called before the first frame update
    void Start()
    {
        CarBodyMaterial = GarageControllerCustom.Instance.currCar.GetComponent<CarBodyMaterials>().BodyMaterial;
    }

    // Update is called once per frame
    void Update()
    {
        color = ColorPicker.color;
    }

    public void SetCarColor()
    {
        // Only r, g and b are copied, so alpha becomes 1.
        CarBodyMaterial.color = new Color(color.r,color.g,color.b);
    }
}
