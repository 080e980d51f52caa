using UnityEngine;

/// <summary>
/// Holds the car's body material, which CarBodyColor paints.
/// </summary>
public class CarBodyMaterials : MonoBehaviour
{
    public Material BodyMaterial;
}
