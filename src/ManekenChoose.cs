/*
 * Slides the camera between Maneken transforms with wrap-around in both directions, starting at
 * index 0. Choosing saves the current index under Maneken for the loader in the next scene, then
 * hides the canvas.
 */
using UnityEngine;

public class ManekenChoose : MonoBehaviour
{
    public Transform[] Manekens;
    int i = 0;

    public CameraSlide CS;

    public GameObject Canvas;

    // Use this for initialization
    void Start()
    {
        CS.StartSlide(Manekens[i]);
    }

    public void NextManeken()
    {
        i++;

        if (Manekens.Length <= i)
        {
            i = 0;
        }

        CS.StartSlide(Manekens[i]);
    }

    public void PreviousManeken()
    {
        i--;

        if (i < 0)
        {
            i = Manekens.Length - 1;
        }

        CS.StartSlide(Manekens[i]);
    }

    public void ChooseManeken()
    {
        PlayerPrefs.SetInt("Maneken", i);
        SceneLoader.Instance.LoadNextScene();
        Canvas.SetActive(false);
    }

}
