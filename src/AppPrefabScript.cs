/*
 * Runs one tile in a list of other apps. Each tile gets a store link and an icon URL, and removes
 * itself if the link points to the running app. Otherwise it downloads the icon into its Image and
 * opens the store link when tapped. AppsPanel instantiates the tile and calls CreateApp; the
 * constructor sets the same fields and starts the same download.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Analytics;

public class AppPrefabScript : MonoBehaviour
{
    public string storeLink;
    public string iconLink;

    public AppPrefabScript(string store,string icon)
    {
        storeLink = store;
        iconLink = icon;

        if (iconLink != null)
        {
            StartCoroutine(GetImage());
        }
    }

    IEnumerator GetImage()
    {
        WWW www = new WWW(iconLink);
        yield return www;

        // The whole downloaded texture becomes the sprite, with the pivot at its bottom-left
        // corner.
        GetComponent<Image>().sprite =
            Sprite.Create(www.texture,new Rect(0f,0f,www.texture.width,www.texture.height),new Vector2(0f,0f));
    }
    void Start()
    {
        
    }

    public void CreateApp(string store, string icon)
    {
       string compname = Application.companyName;
       string gamename = Application.productName;

       compname = compname.Replace(" ", string.Empty);
       gamename = gamename.Replace(" ", string.Empty);
       gamename = gamename.Replace("'", string.Empty);

       // Rebuilds the running app's own store address: company "My Studio" and product "Car's
       // Test" give ...details?id=com.MyStudio.CarsTest. Apostrophes are stripped from the product
       // name only.
       string front = "https://play.google.com/store/apps/details?id=com.";
       string completeReference = front + compname + "." + gamename;
        if (store == completeReference)
	     {
             // Destroy takes effect later in the frame, so the lines below still run for this
             // tile.
             Destroy(gameObject);
	     }
        storeLink = store;
        iconLink = icon;

        if (iconLink != null)
        {
            StartCoroutine(GetImage());
        }
    }

    public void OpenStore()
    {
        Analytics.CustomEvent("MORE CRASHTESTS: ON-APP CLICK");
        if (storeLink != null)
        {
            Application.OpenURL(storeLink);
        }
    }

    void Update()
    {
        
    }
}
