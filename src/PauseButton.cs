using UnityEngine;

public class PauseButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void ShowAd()
    {
        // Hands off to AdMobScript's interstitial wrapper.
        AdMobScript.Instance.InterstitialWrapper();
    }
}
