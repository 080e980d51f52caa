/*
 * Drives the level picker. OnEnable finds the level of the current scene, then DisplayLevel fills
 * the name, description, progress and stars from best results saved in PlayerPrefs. Each level's
 * stars are its saved best divided by a per-level step and capped at 3, and their sum unlocks
 * later levels through BlockCheck. A locked level opens only after a rewarded ad finishes; an
 * unlocked one shows an ad and loads its scene. levelID is the state that every display, lock
 * check and load reads, and scene names map to and from it in matching switches.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class levelSelect : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; BlockAdPanel uses it to request the rewarded ad.
    /// </summary>
    public static levelSelect Instance;

    public Slider slider;
    public Text Name;
    public Text Description;
    public Text Progress;
    public Text LevelNumberText;
    public Text starsRating;

    public Sprite fullStar;
    public Sprite emptyStar;

    public Image level_image;

    public Image SelectButtonImage;

    public Sprite _select;
    public Sprite _watchAd;

    public Button previous;
    public Button next;

    [Header("Level Images")]
    public Sprite[] LevelImages;

    /// <summary>
    /// Index of the shown level, 0–7 for the known levels; GetCurrLevel, NextLevel, PreviousLevel
    /// and PlayNext change it.
    /// </summary>
    int levelID;

    [Header("Stars Images")]
    public Image[] Stars;

    [Header("block staff")]
    public GameObject IconblockObj;
    [Header("block staff")]
    public GameObject AdBlockPanel;
    [Header("block staff")]
    public GameObject progressThings;
    [Header("block staff")]
    public GameObject AdsWarning;

    /// <summary>
    /// Shows "have/need" stars while the shown level is locked.
    /// </summary>
    public Text starsReqiuredCountText;
    public Text starsGlobalProgress;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Returns true when the shown level is locked and sets the UI to match: the lock icon, the
    /// watch-ad button sprite and the ad warning, with progress hidden. For example, with 6 stars
    /// in total, level 4 needs 7, so it shows "6/7" and returns true. Levels 0–2, and any ID
    /// without a case, need no stars.
    /// </summary>
    bool BlockCheck()
    {
        int requiredStarsCount = 0;

        switch (levelID)
        {
            case 0:
                requiredStarsCount = 0;
                break;
            case 1:
                requiredStarsCount = 0;
                break;
            case 2:
                requiredStarsCount = 0;
                break;
            case 3:
                requiredStarsCount = 5;
                break;
            case 4:
                requiredStarsCount = 7;
                break;
            case 5:
                requiredStarsCount = 9;
                break;
            case 6:
                requiredStarsCount = 12;
                break;
            case 7:
                requiredStarsCount = 15;
                break;
            default:
                requiredStarsCount = 0;
                break;
        }

        Debug.Log("total stars count: " + TotalStarsCount().ToString() + "\nrequired stars count: " + requiredStarsCount.ToString());

        // A locked level can still be opened through a rewarded ad, which LoadLevelWithAd loads
        // without this check.
        if (TotalStarsCount() < requiredStarsCount)
        {
            IconblockObj.SetActive(true);
            starsReqiuredCountText.text = TotalStarsCount().ToString() + "/" + requiredStarsCount.ToString();
            SelectButtonImage.sprite = _watchAd;
            progressThings.SetActive(false);
            AdsWarning.SetActive(true);
            return true;
        }
        else
        {
            IconblockObj.SetActive(false);
            SelectButtonImage.sprite = _select;
            progressThings.SetActive(true);
            AdsWarning.SetActive(false);
            return false;
        }
    }

    /// <summary>
    /// Sums stars over every level.
    /// </summary>
    int TotalStarsCount()
    {
        int totalStarCount = 0;

        // Counts only as many levels as there are level images, and LevelStarCount gives 0 for IDs
        // past 7.
        for (int i = 0; i < LevelImages.Length; i++)
        {
            totalStarCount += LevelStarCount(i);
            Debug.Log("levelID: " + i.ToString() + "'starscount: " + LevelStarCount(i).ToString());
        }

        return totalStarCount;
    }

    /// <summary>
    /// Per-level star count from the saved best, in the same steps the LevelN methods use: 66 for
    /// level 0, 4 walls for level 1, 50 for levels 2–3 and 70 for levels 4–7. Clamp keeps each
    /// count within 0–3.
    /// </summary>
    int LevelStarCount(int levelNumber)
    {
        switch (levelNumber)
        {
            case 0:
                // 66 matches Level0's (int)(200 / 3); a best of 140 km/h gives 2 stars.
                return Mathf.Clamp(PlayerPrefs.GetInt("CrashTestWallMaxSpeed", 0) / 66, 0, 3);
            case 1:
                // 4 matches Level1's (int)(13 / 3); 9 walls give 2 stars, and 12 or more give 3.
                return Mathf.Clamp(PlayerPrefs.GetInt("WallsCrashed", 0) / 4, 0, 3);
            case 2:
                // Divides before the cast, unlike levels 4–7, but for non-negative values the
                // result is the same: 149.9 / 50 gives 2.
                return Mathf.Clamp((int)(PlayerPrefs.GetFloat("JumpSpeed", 0f) / 50), 0, 3);
            case 3:
                return Mathf.Clamp((int)(PlayerPrefs.GetFloat("HeadOnCarCrashSpeed", 0f) / 50), 0, 3);
            case 4:
                return Mathf.Clamp(((int)PlayerPrefs.GetFloat("RampImpactSpeed", 0f) / 70), 0, 3);
            case 5:
                return Mathf.Clamp(((int)PlayerPrefs.GetFloat("SideImpactSpeed", 0f) / 70), 0, 3);
            case 6:
                return Mathf.Clamp(((int)PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f) / 70), 0, 3);
            case 7:
                return Mathf.Clamp(((int)PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed", 0f) / 70), 0, 3);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Shows a one-based number: levelID 2 is shown as "3#".
    /// </summary>
    void DisplayLevelNumber(int levelNumber)
    {
        levelNumber += 1;
        LevelNumberText.text = levelNumber.ToString() + "#";
    }

    /// <summary>
    /// Counts outside 0–3 leave the text and colour as they were; every caller caps the count at 3
    /// first.
    /// </summary>
    void DisplayStarsRating(int _starsCount)
    {
        switch (_starsCount)
        {
            case 0:
                starsRating.text = "not completed";
                starsRating.color = Color.red;
                break;
            case 1:
                starsRating.text = "poor";
                starsRating.color = Color.red;
                break;
            case 2:
                starsRating.text = "good";
                starsRating.color = Color.yellow;
                break;
            case 3:
                starsRating.text = "excellent";
                starsRating.color = Color.green;
                break;
        }
    }

    /// <summary>
    /// Refreshes the picker for levelID. DefaultLevel runs first so that all stars start empty,
    /// which keeps filled stars from the previously shown level from lingering. BlockCheck then
    /// sets the lock UI before the level-specific method writes its texts.
    /// </summary>
    void DisplayLevel()
    {
        DefaultLevel();

        // With 8 images, next is hidden at index 7. Hiding next and previous at the ends is what
        // keeps NextLevel and PreviousLevel within range.
        if(levelID >= LevelImages.Length-  1)
        {
            next.gameObject.SetActive(false);
        }
        else
        {
            next.gameObject.SetActive(true);
        }

        if(levelID == 0)
        {
            previous.gameObject.SetActive(false);
        }
        else    
        {
            previous.gameObject.SetActive(true);
        }

        DisplayLevelNumber(levelID);

        // Keeps the slider in step with button navigation.
        slider.value = levelID;

        level_image.sprite = LevelImages[levelID];

        BlockCheck();

        // IDs without a LevelN method keep the placeholder texts.
        switch (levelID)
        {
            case 0:
                Level0();
                break;
            case 1:
                Level1();
                break;
            case 2:
                Level2();
                break;
            case 3:
                Level3();
                break;
            case 4:
                Level4();
                break;
            case 5:
                Level5();
                break;
            case 6:
                Level6();
                break;
            case 7:
                Level7();
                break;
            default:
                DefaultLevel();
                break;
        }
    }

    /// <summary>
    /// Has no bounds check of its own and relies on DisplayLevel hiding the next button at the last
    /// index.
    /// </summary>
    public void NextLevel()
    {
        levelID += 1;
        DisplayLevel();
    }

    /// <summary>
    /// Relies on the previous button being hidden at index 0.
    /// </summary>
    public void PreviousLevel()
    {
        levelID -= 1;
        DisplayLevel();
    }

    /// <summary>
    /// The global total is out of Length * 3 stars.
    /// </summary>
    void OnEnable()
    {
        starsGlobalProgress.text = TotalStarsCount().ToString() + "/" + (LevelImages.Length * 3).ToString();

        // Opens on the level of the current scene; scenes without a case give 0.
        GetCurrLevel();
        Debug.Log("levelID: " + levelID);
        // The slider's steps then match the image indices 0 to Length − 1.
        slider.maxValue = LevelImages.Length - 1;
        slider.value = levelID;

        DisplayLevel();
    }   

    /// <summary>
    /// Placeholder texts with every star empty; DisplayLevel uses it as a reset before each level
    /// method.
    /// </summary>
    void DefaultLevel()
    {
        Name.text = "under construction";

        Description.text = "under construction";

        Progress.text = "under construction";

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].sprite = emptyStar;
        }
    }

    void Level0()
    {
        Name.text = "crash test";

        Description.text = "smash the car against the wall";

        // Stored as an int, read here into a float so the progress text can print it.
        float currNum = PlayerPrefs.GetInt("CrashTestWallMaxSpeed", 0);
        float maxNum = 200;

        // Step is (int)(200 / 3) = 66, so 140 km/h gives 2 stars and 198 or more gives 3.
        int tmpStarsCount = (int)currNum / (int)(maxNum / 3);

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + currNum + "/" + maxNum + " km/h";
        DisplayStarsRating(tmpStarsCount);
    }

    void Level1()
    {
        Name.text = "wall crash";

        Description.text = "destroy as many walls as you can";

        float currNum = PlayerPrefs.GetInt("WallsCrashed", 0);
        float maxNum = 13;

        // Step is (int)(13 / 3) = 4, so 9 walls give 2 stars.
        int tmpStarsCount = (int)currNum / (int)(maxNum / 3);

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        // Also limits the count to the number of star images, so the loop below cannot index past
        // Stars.
        if (tmpStarsCount > Stars.Length)
        {
            tmpStarsCount = Stars.Length;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + currNum + "/" + maxNum + " walls";
        DisplayStarsRating(tmpStarsCount);
    }

    void Level3()
    {
        Name.text = "Head On Car Crash";

        Description.text = "check the car in the head on crash";

        // 50 km/h per star, with 150 km/h, three steps, shown as the target.
        int tmpStarsCount = (int)PlayerPrefs.GetFloat("HeadOnCarCrashSpeed", 0f) / 50;

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + ((int)PlayerPrefs.GetFloat("HeadOnCarCrashSpeed", 0f)).ToString() + "/150 km/h";
        DisplayStarsRating(tmpStarsCount);
    }

    void Level4()
    {
        Name.text = "Ramp Crash";

        Description.text = "jump from the insane ramp and get to the finish";

        // 70 km/h per star, with 210 km/h as the target; 150 km/h gives 2 stars.
        int tmpStarsCount = (int)PlayerPrefs.GetFloat("RampImpactSpeed", 0f) / 70;

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + (int)PlayerPrefs.GetFloat("RampImpactSpeed", 0f) + "/210 km/h";
        DisplayStarsRating(tmpStarsCount);
    }

    void Level5()
    {
        Name.text = "Side Impact Test";

        Description.text = "check the car in the side impact test";

        // Same 70 km/h step and 210 km/h target as levels 4, 6 and 7.
        int tmpStarsCount = (int)PlayerPrefs.GetFloat("SideImpactSpeed", 0f) / 70;

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + (int)PlayerPrefs.GetFloat("SideImpactSpeed", 0f) + "/210 km/h";
        DisplayStarsRating(tmpStarsCount);
    }

    void Level6()
    {
        Name.text = "Head On Crash";

        Description.text = "check the car in the head on collision with a wall";

        // The same key and formula the head-on wall crash controller uses for its own stars.
        int tmpStarsCount = (int)PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f) / 70;

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + (int)PlayerPrefs.GetFloat("HeadOnCrashSpeed", 0f) + "/210 km/h";
        DisplayStarsRating(tmpStarsCount);
    }

    void Level7()
    {
        Name.text = "side impact 2 cars";

        Description.text = "check the car in the side impact with 2 cars";

        // Same 70 km/h step and 210 km/h target as levels 4–6.
        int tmpStarsCount = (int)PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed", 0f) / 70;

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + (int)PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed", 0f) + "/210 km/h";
        DisplayStarsRating(tmpStarsCount);
    }

    void Level2()
    {
        Name.text = "jump crash";

        Description.text = "avoid glasses on your way and jump into the wall";

        // 50 km/h per star, with 150 km/h as the target; 120 km/h gives 2 stars.
        int tmpStarsCount = (int)PlayerPrefs.GetFloat("JumpSpeed", 0f) / 50;

        if (tmpStarsCount > 3)
        {
            tmpStarsCount = 3;
        }

        for (int i = 0; i < tmpStarsCount; i++)
        {
            Stars[i].sprite = fullStar;
        }

        Progress.text = "progress: " + (int)PlayerPrefs.GetFloat("JumpSpeed", 0f) + "/150 km/h";
        DisplayStarsRating(tmpStarsCount);
    }

    /// <summary>
    /// When the placement is not ready, this only logs and nothing opens; otherwise the result
    /// arrives in HandleShowResult.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("levelopenrewardvideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("levelopenrewardvideo", options);
        }
        else
        {
            Debug.Log(string.Format("Ads not ready for placement '{0}'", "levelopenrewardvideo"));
        }
    }

    /// <summary>
    /// Only a finished ad loads the level, skipping the lock check. A skipped ad does nothing, and
    /// a failed one opens the block panel in its no-internet view.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                LoadLevelWithAd();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                AdBlockPanel.SetActive(true);
                BlockAdPanel.Instance.NoInternet();
                break;
        }
    }

    /// <summary>
    /// Advances to the level after the current scene, wrapping to 0 past the last index (Length -
    /// 1).
    /// </summary>
    public void PlayNext()
    {
        // levelID is reset from the current scene first, so the level the picker showed last does
        // not matter.
        GetCurrLevel();
        levelID += 1;
        if (levelID >= LevelImages.Length)
        {
            levelID = 0;
        }

        // The lock check runs on the next level.
        if (BlockCheck())
        {
            // Locked: the block panel opens instead of a load.
            AdBlockPanel.SetActive(true);
        }
        else
        {
            // LoadLevel repeats BlockCheck, which now returns false, so it takes the branch that
            // shows an ad and loads the scene.
            LoadLevel();
        }
    }

    /// <summary>
    /// Maps scene names to level indices, the inverse of the load switches below; a scene not
    /// listed gives 0, so names must match exactly.
    /// </summary>
    void GetCurrLevel()
    {
        Debug.Log("scene name: " + SceneLoader.Instance.GetCurrSceneName());

        switch (SceneLoader.Instance.GetCurrSceneName())
        {
            case "WallCrashTest":
                levelID = 0;
                break;
            case "ManyWallsCrashTest":
                levelID = 1;
                break;
            case "GlassWallCrashTest":
                levelID = 2;
                break;
            case "HeadOnCarCrashTest":
                levelID = 3;
                break;
            case "RampCrashTest":
                levelID = 4;
                break;
            case "SideImpactCrashTest":
                levelID = 5;
                break;
            case "HeadOnCrashTest":
                levelID = 6;
                break;
            case "SideImpact2CarsCrashTest":
                levelID = 7;
                break;
            default:
                levelID = 0;
                break;
        }
    }

    /// <summary>
    /// Loads the scene for levelID without checking the lock, for use after a finished rewarded ad;
    /// an ID without a case loads the first level's scene.
    /// </summary>
    void LoadLevelWithAd()
    {
        switch (levelID)
        {
            case 0:
                SceneLoader.Instance.LoadLevelByName("WallCrashTest");
                break;
            case 1:
                SceneLoader.Instance.LoadLevelByName("ManyWallsCrashTest");
                break;
            case 2:
                SceneLoader.Instance.LoadLevelByName("GlassWallCrashTest");
                break;
            case 3:
                SceneLoader.Instance.LoadLevelByName("HeadOnCarCrashTest");
                break;
            case 4:
                SceneLoader.Instance.LoadLevelByName("RampCrashTest");
                break;
            case 5:
                SceneLoader.Instance.LoadLevelByName("SideImpactCrashTest");
                break;
            case 6:
                SceneLoader.Instance.LoadLevelByName("HeadOnCrashTest");
                break;
            case 7:
                SceneLoader.Instance.LoadLevelByName("SideImpact2CarsCrashTest");
                break;
            default:
                SceneLoader.Instance.LoadLevelByName("WallCrashTest");
                break;
        }
    }

    /// <summary>
    /// A locked level asks for a rewarded ad instead. An unlocked one shows an ad on the default
    /// placement and then requests the scene for levelID, and an ID outside 0–7 loads nothing.
    /// </summary>
    public void LoadLevel()
    {
        if (BlockCheck())
        {
            ShowRewardedAd();
        }
        else
        {
            Advertisement.Show();

            switch (levelID)
            {
                case 0:
                    SceneLoader.Instance.LoadLevelByName("WallCrashTest");
                    break;
                case 1:
                    SceneLoader.Instance.LoadLevelByName("ManyWallsCrashTest");
                    break;
                case 2:
                    SceneLoader.Instance.LoadLevelByName("GlassWallCrashTest");
                    break;
                case 3:
                    SceneLoader.Instance.LoadLevelByName("HeadOnCarCrashTest");
                    break;
                case 4:
                    SceneLoader.Instance.LoadLevelByName("RampCrashTest");
                    break;
                case 5:
                    SceneLoader.Instance.LoadLevelByName("SideImpactCrashTest");
                    break;
                case 6:
                    SceneLoader.Instance.LoadLevelByName("HeadOnCrashTest");
                    break;
                case 7:
                    SceneLoader.Instance.LoadLevelByName("SideImpact2CarsCrashTest");
                    break;
                default:
                    break;
            }


        }

    }
}
