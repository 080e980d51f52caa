/*
 * Drives the end-of-round panel that crash-test controllers reach through the static Instance,
 * which Awake sets, so the panel must have woken before a round ends. SetStars fills star images
 * and writes a colored verdict, and PrintCurrentAndBestResult writes the score lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEndPanel : MonoBehaviour
{
    [SerializeField]
    private Text StarsResultText;
    [SerializeField]
    private Text CurrAndBestResultText;

    [SerializeField]
    private Image[] StarsImages;
    [SerializeField]
    private Sprite emptyStar, fullStar;

    /// <summary>
    /// Set in Awake; if more than one panel wakes in a scene, the last one is the one reached.
    /// </summary>
    public static GameEndPanel Instance;
	// Use this for initialization
	void Awake ()
    {
        Instance = this;
	}

	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Fills the first starsCount images with fullStar and leaves the rest as they are; a count
    /// outside 0–3 changes no text. Callers cap the count at 3.
    /// </summary>
    public void SetStars(int starsCount)
    {
        for (int i = 0; i < starsCount; i++)
        {
            StarsImages[i].sprite = fullStar;
        }

        switch (starsCount)
        {
            case 0:
                StarsResultText.text = "not successfull";
                StarsResultText.color = Color.red;
                break;
            case 1:
                StarsResultText.text = "poor";
                StarsResultText.color = Color.red;
                break;
            case 2:
                StarsResultText.text = "good";
                StarsResultText.color = Color.yellow;
                break;
            case 3:
                StarsResultText.text = "excellent";
                StarsResultText.color = Color.green;
                break;
            default:
                break;
        }
    }
    public void PrintCurrentAndBestResult(int currResult, int bestResult, int threeStarsResult, string addition)
    {
        // For current 150, best 180, target 210 and addition "km/h" this gives "result:
        // 150/210km/h", then "best: 180/210km/h" on a new line.
        CurrAndBestResultText.text = "result: " + currResult + "/" + threeStarsResult + addition + "\nbest: " + bestResult + "/" + threeStarsResult+addition;
    }
}
