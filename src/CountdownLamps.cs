using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start lights for a 3-second countdown: red for two ticks, then yellow, then green, one second
/// each.
/// </summary>
public class CountdownLamps : MonoBehaviour
{
    public Light[] green;
    public Light[] yellow;
    public Light[] red;


    void Start()
    {
        NormalizeLight();
    }

    public void StartCountdown()
    {
        StartCoroutine(Timer());
    }

    /// <summary>
    /// Runs four ticks (3, 2, 1, 0) over 4 seconds. Each tick dims every lamp first, so only the
    /// current colour is lit.
    /// </summary>
    IEnumerator Timer()
    {
        int time = 3;
        while (time >= 0)
        {
            NormalizeLight();
            switch (time)
            {
                case 3:
                    foreach (Light L3 in red)
                    {
                        // A range of 7 means lit; 0.5 means dimmed.
                        L3.range = 7;
                    }
                    break;
                case 2:
                    foreach (Light L2 in red)
                    {
                        L2.range = 7;
                    }
                    break;
                case 1:
                    foreach (Light L1 in yellow)
                    {
                        L1.range = 7;
                    }
                    break;
                case 0:
                    foreach (Light L0 in green)
                    {
                        L0.range = 7;
                    }
                    break;
                default:
                    break;
            }

            Debug.Log("Time: " + time.ToString());

            yield return new WaitForSeconds(1f);
            time--;
        }
    }

    /// <summary>
    /// Dims every lamp to range 0.5.
    /// </summary>
    void NormalizeLight()
    {
        foreach (Light SN3 in green)
        {
            SN3.range = 0.5f;
        }

        foreach (Light SN2 in yellow)
        {
            SN2.range = 0.5f;
        }

        foreach (Light SN1 in red)
        {
            SN1.range = 0.5f;
        }
    }
}
