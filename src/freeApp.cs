/*
 * Shows a promoted-app banner. Start requests a fixed web address and hides the object if that
 * request reports an error. Otherwise it reads the link and image address from Unity
 * RemoteSettings, falling back to the built-in defaults, and downloads the image into img.
 * OpenLink logs an analytics event and opens the current link.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class freeApp : MonoBehaviour {

	string appLink;

	string imgUrl;

	string DefaultAppLink = "https://play.google.com/store/apps/details?id=com.example.carcrashsimulator";
	string DefaultImgUrl = "https://images.example/icon.png";


	[SerializeField]
	private Image img;

	IEnumerator GetImage() {
		WWW www = new WWW (imgUrl);
		yield return www;
		// Builds a sprite covering the whole downloaded texture, with its pivot at the bottom-left
		// corner.
		img.sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0, 0));
	}

	IEnumerator checkInternetConnection(){
		WWW www = new WWW("http://google.com");
		yield return www;


		Debug.Log (www.error);

		if (www.error != null)
		{
			gameObject.SetActive (false);

		}
		else
		{
			Debug.Log ("error == null");
			HandleRemoteUpdate ();
		}
	} 

	void HandleRemoteUpdate() {
		Debug.Log ("remote setting update");
		appLink = RemoteSettings.GetString("appLink", DefaultAppLink);
		imgUrl = RemoteSettings.GetString("imgUrl", DefaultImgUrl);
		StartCoroutine (GetImage ());
	}

	void Start() {
		appLink = DefaultAppLink;
		imgUrl = DefaultImgUrl;
		StartCoroutine (checkInternetConnection ());
	}

	public void OpenLink() {
		Analytics.CustomEvent ("FREE APP CLICKED");
		Application.OpenURL (appLink);
	}
}
