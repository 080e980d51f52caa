/*
 * Drives start lights by changing light range: a lit lamp gets range 7 and a dark one 0.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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

    IEnumerator Timer()
    {
        int time = 3;
        // Runs four steps one second apart: red at 3 and 2, yellow at 1, green at 0. Each step
        // first dims every lamp, so only one color is lit at a time.
        while (time >= 0)
        {
            NormalizeLight();
            switch (time)
            {
                case 3:
                    foreach (Light lamp in red)
                    {
                        lamp.range = 7;
                    }
                    break;
                case 2:
                    foreach (Light lamp in red)
                    {
                        lamp.range = 7;
                    }
                    break;
                case 1:
                    foreach (Light lamp in yellow)
                    {
                        lamp.range = 7;
                    }
                    break;
                case 0:
                    foreach (Light lamp in green)
                    {
                        lamp.range = 7;
                    }
                    break;
                default:
                    break;
            }

            Debug.Log("Time: " + time.ToString());

            // The wait after the green step ends the coroutine with green still lit.
            yield return new WaitForSeconds(1f);
            time--;
        }
    }

    /// <summary>
    /// Called at Start and before each step, so all lamps begin dim.
    /// </summary>
    void NormalizeLight()
    {
        foreach (Light lamp in green)
        {
            lamp.range = 0.5f;
        }

        foreach (Light lamp in yellow)
        {
            lamp.range = 0.5f;
        }

        foreach (Light lamp in red)
        {
            lamp.range = 0.5f;
        }
    }
}
