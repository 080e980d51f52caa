/*
 * Holds three per-car ratings, each limited to 0–1 in the Inspector.
 */
using UnityEngine;

public class CarStats : MonoBehaviour
{
    [Range(0, 1)]
    public float TopSpeedValue;
    [Range(0, 1)]
    public float AccelValue;
    [Range(0, 1)]
    public float ControlValue;
}
