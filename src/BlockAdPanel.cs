/*
 * Exposes itself through a static reference set in Awake: the watch-ad button asks level selection
 * for a rewarded ad, and a failed ad swaps this panel's content for the no-internet view.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockAdPanel : MonoBehaviour
{
    public static BlockAdPanel Instance;
    public GameObject noInternetPanel;
    public GameObject blockAdPanelContent;

    void Awake()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NoInternet()
    {
        noInternetPanel.SetActive(true);
        blockAdPanelContent.SetActive(false);
    }

    public void OpenLvlWithRewardedAd()
    {
        levelSelect.Instance.ShowRewardedAd();
    }
}
