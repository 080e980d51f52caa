/*
 * Each frame sets the image fill to the car controller's NoS value divided by 100, so 50 gives
 * half.
 */
using UnityEngine;

using UnityEngine.UI;

public class NoSFill : MonoBehaviour {
    public RCC_DashboardInputs RCCDI;

    public Image NoSFILL;

    void Update()
    {
        NoSFILL.fillAmount = RCCDI.carController.NoS / 100f;
    }
}
