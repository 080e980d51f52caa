using UnityEngine;
using UnityEngine.UI;

public class GetSliderValue : MonoBehaviour {

	public Slider targetSlider;

	private Slider slider;

	void Start () {

		slider = GetComponent<Slider> ();

	}
	
	// Update is called once per frame
	void Update () {

		// Mirrors the target slider, scaled by 100. Example: 0.42 becomes 42.
		slider.value = targetSlider.value * 100;

	}
}
