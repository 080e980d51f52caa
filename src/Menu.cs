/*
 * Main menu: it builds store identifiers from the company and product names and opens external
 * pages. It also sends first-time players to Maneken choice before the garage. Start picks
 * simulator handling on first launch and resets the per-session count of completed levels.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class Menu : MonoBehaviour {

    string compName;
    string appName;

    void Awake()
    {
        compName = Application.companyName;
        appName = Application.productName;

        // Spaces are stripped from both names and apostrophes from the product name, so a product
        // called "Car's Test" becomes "CarsTest" in the store identifier.
        compName = compName.Replace(" ", string.Empty);
        appName = appName.Replace(" ", string.Empty);
        appName = appName.Replace("'", string.Empty);
    }

    private void Start()
    {
        if (PlayerPrefs.GetInt("FirstLaunch", 1) == 1)
        {
            RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
        }

        // ShowRoundStat in the crash levels increments this counter, so it counts levels finished
        // since the menu last started.
        PlayerPrefs.SetInt("SessionLevelsCompleted", 0);
    }

    public void RateUs()
    {
        Analytics.CustomEvent("MENU: rate us pressed");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com."+compName+"."+appName);
    }

    public void MoreGames()
    {
        Analytics.CustomEvent("MENU: more games pressed");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + compName);
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://sites.google.com/site/evvozoprod/");
    }

    public void ManekenChoose()
    {
        LoadScene("ManekenChoose");
    }

    public void DriveButton()
    {
        Analytics.CustomEvent("MENU: start pressed");
        // FirstLaunch stays 1 until ManekenLoader clears it, so players who have not yet spawned a
        // Maneken go to the chooser.
        if (PlayerPrefs.GetInt("FirstLaunch", 1) == 1)
        {
            LoadScene("ManekenChoose");
        }
        else
        {
            LoadScene("garage");
        }
    }

    void LoadScene(string sceneName)
    {
        SceneLoader.Instance.LoadLevelByName(sceneName);
    }
}
