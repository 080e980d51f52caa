/*
 * Keeps an interstitial ad loaded across scene loads. Start keeps this object alive when it is the
 * sole object tagged "Ads" and destroys it otherwise, then requests an ad. InterstitialWrapper
 * shows the current ad if it has loaded and requests a fresh one straight away.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobScript : MonoBehaviour {
    
	public static AdMobScript Instance;
	private InterstitialAd interstitial;

	public void InterstitialWrapper()
	{
		ShowInterstitial();
        RequestInterstitial();
	}

	public void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";
        // Destroys the previous ad before the field is overwritten with a new one.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(CreateAdRequest());
    }

	private AdRequest CreateAdRequest() 
    {
            return new AdRequest.Builder()
                .Build();
    }
    
	public void ShowInterstitial() 
	{
        // RequestInterstitial must have run first, because interstitial stays null until then.
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
	}
    
    void Awake() {
        Instance = this;
    }

    public void Start()
    {
        Debug.Log("start");
        if (GameObject.FindGameObjectsWithTag("Ads").Length == 1)
            {
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
            RequestInterstitial();
    }
}
