/*
 * Shows a promoted-app banner until the player has clicked it once. Start hides the panel at once
 * if the click flag is saved; otherwise it probes a fixed web address, hides the panel on any
 * error, and on success reads the link and image address from remote settings, falling back to the
 * built-in defaults, before downloading the image. OpenLink saves the click flag before opening
 * the link, so the banner stays hidden from then on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class FeatureAppPanel : MonoBehaviour
{
    string appLink;
    string imgUrl;

    [SerializeField]
    Image img;

    string DefaultAppLink = "https://play.google.com/store/apps/details?id=com.EvvoZo.CarCrashTestVAZ2106";
    string DefaultImgUrl = "https://i.imgur.com/4wLqrtK.png";

    IEnumerator GetImage()
    {
        WWW www = new WWW(imgUrl);

        yield return www;

        // The downloaded texture becomes a sprite covering its full size, with its pivot at the
        // bottom-left corner.
        img.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
    }

    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        Debug.Log(www.error);
        // Any request error, such as no connection, hides the banner instead of keeping a stale or
        // empty image.
        if (www.error != null)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("error == null");
            HandleRemoteUpdate();
        }
    }

    void HandleRemoteUpdate()
    {
        Debug.Log("remote setting update");
        appLink = RemoteSettings.GetString("appLink", DefaultAppLink);
        imgUrl = RemoteSettings.GetString("FeatureImgLink", DefaultImgUrl);
        StartCoroutine(GetImage());
    }

    void Start()
    {
        if(PlayerPrefs.GetInt("FeatureAppClicked", 0) == 1)
        {
            this.gameObject.SetActive(false);
            return;
        }

        appLink = DefaultAppLink;
        imgUrl = DefaultImgUrl;
        StartCoroutine(checkInternetConnection());
    }

    public void OpenLink()
    {
        Analytics.CustomEvent("FEATURING APP CLICKED");
        PlayerPrefs.SetInt("FeatureAppClicked", 1);
        Application.OpenURL(appLink);
    }
}
