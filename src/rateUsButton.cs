/*
 * Opens the app's store page and records the press. The page ID is built from the company and
 * product names with spaces removed, and apostrophes are also stripped from the product name.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class rateUsButton : MonoBehaviour
{
    string compName;
    string appName;
	// Use this for initialization
	void Awake ()
    {
        compName = Application.companyName;
        appName = Application.productName;
        // Names are cleaned once in Awake, so RateUs can use them directly.
        compName = compName.Replace(" ",  string.Empty);
        appName = appName.Replace(" ", string.Empty);
        appName = appName.Replace("'", string.Empty);
	}
	
	public void RateUs()
    {
        Analytics.CustomEvent("RATE US panel pressed");
        // Saved flag that rateUsCheck reads to hide the prompt from now on.
        PlayerPrefs.SetInt("rateUsPressed", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com."+compName+"."+appName);
	
	}
}
