/*
 * Shows the wall crash test's stars and result panel. Start fills the header stars from the saved
 * best speed. ShowRoundStat, called by CrashTestGameController after an impact, fills the round
 * results, passes stars and speeds to GameEndPanel and opens the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CrashTestUIController : MonoBehaviour
{
    public static CrashTestUIController Instance;
    public GameObject roundEndPanel;
    public GameObject rateUsPanel;
    public Text roundEndText;
    public Text Itog;
    public Text startRecord;
    public Text CrashSpeedString;
    public Text CarDeformString;
    public Text ChanceToSurviveString;
    public Text CurrResult;

    public Sprite emptyStar;
    public Sprite fullStar;

    public Image[] Stars;
    public Image[] EndStars;

    void Awake()
    {
        Instance = this;
        // Hidden in Awake, so the panel stays off until a round ends.
        roundEndPanel.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < EndStars.Length; i++)
        {
            EndStars[i].sprite = emptyStar;
        }

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].sprite = emptyStar;
        }
        // One star per 66 km/h, at most 3, so a best of 200 gives 3.
        int count = Mathf.Min(PlayerPrefs.GetInt("CrashTestWallMaxSpeed", 0) / 66, 3);
        Debug.Log(count);

        for (int i = 0; i < count; i++)
        {
            Stars[i].sprite = fullStar;
        }

        startRecord.text = PlayerPrefs.GetInt("CrashTestWallMaxSpeed", 0).ToString() + "/200 km/h";

    }

    public void ShowRoundStat(float speed, float deformValue, float flewDist, float chance)
    {
        // The rate-us panel appears one second after the results.
        StartCoroutine(ShowDelayedAd());
        // Round stars use 70 per star, unlike the 66 for the best record, so a 200 km/h round
        // gives 2; at most 3.
        int countStars = Mathf.Min((int)speed / 70, 3);
        GameEndPanel.Instance.SetStars(countStars);

        GameEndPanel.Instance.PrintCurrentAndBestResult((int)speed, PlayerPrefs.GetInt("CrashTestWallMaxSpeed", 0), 200, "km/h");

        // Values are appended, so the label text set in the scene stays as a prefix; a second call
        // in the same scene appends again.
        CrashSpeedString.text += ((int)speed).ToString() + "km/h";
        CarDeformString.text += ((int)deformValue).ToString() + "%";
        ChanceToSurviveString.text += ((int)chance).ToString() + "%";

        roundEndPanel.SetActive(true);
        roundEndPanel.GetComponent<Animator>().SetTrigger("gameEnd");


    // A missing key reads as 0, so the first finished round stores 1.
    PlayerPrefs.SetInt("SessionLevelsCompleted", PlayerPrefs.GetInt("SessionLevelsCompleted") + 1);
    }
    
    IEnumerator ShowDelayedAd()
    {
    yield return new WaitForSeconds(1f);
    rateUsPanel.SetActive(true);
}
}
