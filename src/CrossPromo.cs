/*
 * Shows a full-screen promotion for another game, chosen in turn from an XML feed. Start lifts its
 * parent canvas above all others, hides it, downloads the feed for the current platform and passes
 * its nodes to ProcessGamesCount and ProcessGames. Those two advance the static pickGame and start
 * the image download. The public show method reveals the canvas only after that download finishes,
 * and closing or following the promo requests the next one.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using System.Xml;
using System.Linq;


public class CrossPromo : MonoBehaviour {

	private int id;
	private string promoText;
	private string thumbURL;
	private string link;
	private WWW www;

	private Canvas thisCanv;

	public Text txtTitle;
	public RawImage imgPromo512;

	private bool wasPaused;
	private bool network;

	[Header("Zalrefen Cross Promo v1.6")]
	public string crossPromoXMLUrlIOS = "http://promo.example/ads/android_interstitial.xml";
	public string crossPromoXMLUrlWeb = "http://promo.example/ads/android_interstitial.xml";
	public string crossPromoXMLUrlAndroid = "http://promo.example/ads/android_interstitial.xml";

		
	/// <summary>
	/// Static, so the rotation carries over to new instances and scene loads; ProcessGames cycles
	/// it through 1 to countAds.
	/// </summary>
	public static double pickGame;
	/// <summary>
	/// Number of promos to cycle through. It is replaced by the id attribute of the last
	/// games/count node and stays 3 when there is none; Convert.ToInt16 throws on a non-numeric id
	/// or one outside the short range.
	/// </summary>
	private int countAds = 3;
	// Use this for initialization
	IEnumerator Start () {			

		thisCanv = transform.parent.GetComponent<Canvas>();

		// IF NOT REFERENCED THEN FIND THE TEXT / RAW IMAGES
		if(!txtTitle) {
			txtTitle = GameObject.Find("_t8t_title").GetComponent<Text>();
		}

		if(!imgPromo512) {
			imgPromo512 = GameObject.Find("_promo512").GetComponent<RawImage>();
		}

		// Each canvas whose order is at or above this one's pushes it one higher. Because the
		// value only grows, it ends above every canvas found, its own included.
		Canvas[] canvases = FindObjectsOfType<Canvas>();
		foreach (Canvas cc in canvases) {
			if(thisCanv.sortingOrder <= cc.sortingOrder) {
				thisCanv.sortingOrder = cc.sortingOrder + 1;
			}
		}
		thisCanv.enabled = false;
		GetComponent<CanvasGroup>().alpha = 0;
	
		// LOAD THE XML DOCUMENT FROM THE WEB
		WWW www;
		if(Application.platform == RuntimePlatform.Android) {
			www = new WWW(crossPromoXMLUrlAndroid);
		} else if(Application.platform == RuntimePlatform.IPhonePlayer) {
			www = new WWW(crossPromoXMLUrlIOS);
		} else {
			www = new WWW(crossPromoXMLUrlWeb);
		}



		yield return www;
		if (www.error == null) {
			// IF NO ERRORS THEN LOAD THE PROMO FROM THE XML DOCUMENT
			XmlDocument doc = new XmlDocument();
			// Stops the parser from resolving external DTDs or entities named in the downloaded
			// text.
			doc.XmlResolver = null;
			doc.LoadXml(www.text);
			ProcessGamesCount(doc.SelectNodes("games/count"));
			ProcessGames(doc.SelectNodes("games/game"));
			network = true;
		} else {
			Debug.Log("Zalrefen Interstitial ERROR: " + www.error);

		}
	}

	void ProcessGamesCount(XmlNodeList nodes)
	{
		foreach (XmlNode node in nodes)
		{
			countAds = Convert.ToInt16(node.Attributes.GetNamedItem("id").Value);
		}
	}

	void ProcessGames(XmlNodeList nodes)
	{
		// With countAds 3, pickGame goes from 0 to 1, then to 2 and 3, and then back to 1.
		if (pickGame < countAds) {
			pickGame = pickGame + 1;

		} else {
			pickGame = 1;
		}
		
		foreach (XmlNode node in nodes) {


		// DECIDE WHICH GAME PROMOTION NEEDS TO BE SHOWN
		if(pickGame == Convert.ToInt16(node.Attributes.GetNamedItem("id").Value)) {
			promoText = node.SelectSingleNode("promoText").InnerText;
			thumbURL = node.SelectSingleNode("thumbURL").InnerText;
			link = node.SelectSingleNode("Link").InnerText;
	

		/// CHECK IF THE XML FILE HAS PICKED THE CORRECT GAME ACCORDING TO THE BUNDLE ID
		if (link.Contains(Application.identifier)) {
				Debug.Log ("name matched intersitial");
					this.requestZalrefenAds ();
						break;

			}
			StartCoroutine("setThumb");
		}
	}
	
	}

	IEnumerator setThumb() {
		// SET THE PROMO TEXT
		www = new WWW (thumbURL);
		txtTitle.text = promoText;
		yield return www;
	}


	public void requestZalrefenAds() {
		
		StartCoroutine(Start());


	}
	
	public void showZalrefenAds(){

		if(!network) {
			return;
		}

		// The field www is set only by setThumb, because Start uses its own local. The promo
		// therefore shows only after the thumbnail has finished downloading.
		if(www == null || !www.isDone) {
			Debug.Log("no ads available");
			return;
		}
		thisCanv.enabled = true;
		imgPromo512.texture = www.texture;
		GetComponent<CanvasGroup>().alpha = 1;
	}

	public void goPromoGame() {
			// GO PROMO GAME
			Application.OpenURL(link);
			closePromoGame();
	}

    public void closePromoGame() {
        GetComponent<CanvasGroup>().alpha = 0;
        thisCanv.enabled = false;
        requestZalrefenAds();
    }

   
}
