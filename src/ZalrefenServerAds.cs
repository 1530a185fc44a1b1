/*
 * Downloads an XML ads-settings file for the running platform once at startup and decides from it
 * whether ads are enabled for this app. Start fetches and parses the file. ProcessGamesCount
 * stores the number of games, and then ProcessGames walks the game entries, advancing the static
 * pickGame counter to find this app's entry and read its adsEnabled value. A single instance
 * persists across scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System;
using UnityEngine.SceneManagement;

public class ZalrefenServerAds : MonoBehaviour {

	public bool adsEnabling = false;

	// singleton ( to prevent duplicates)
	private static ZalrefenServerAds _instance;
	private int id;
	private string promoText,adsValue;
	/// <summary>
	/// Static, so it keeps its value across scene loads and instances; ProcessGames raises it up to
	/// countAds.
	/// </summary>
	public static double pickGame ;
	string crossPromoXMLUrlIOS = "http://ads.example/promoads/ss_ios_ads_settings.xml";
	string crossPromoXMLUrlWeb = "http://ads.example/promoads/ss_ios_ads_settings.xml";
	string crossPromoXMLUrlAndroid = "http://ads.example/promoads/ss_ios_ads_settings.xml";
	/// <summary>
	/// Caps pickGame. It stays 3 when the XML has no games/count node, and when there are several
	/// such nodes the last one wins.
	/// </summary>
	private int countAds = 3;

	void Awake(){
		if (_instance == null){
			_instance = this;
			DontDestroyOnLoad(this);
		}else if (this != _instance){
			Destroy(gameObject);
		}
	}

	public static ZalrefenServerAds Instance{
		get{
			if (_instance == null){
				_instance = FindObjectOfType<ZalrefenServerAds>();
				if (_instance && _instance.gameObject) {
					DontDestroyOnLoad (_instance.gameObject);
				}
			}
			return _instance;
		}
	}

	// Load Ads from the XML and to Fetch Number of Games Available

	IEnumerator Start() {
		WWW www;
		if (Application.platform == RuntimePlatform.Android) {
			www = new WWW(crossPromoXMLUrlAndroid);
		}else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			www = new WWW(crossPromoXMLUrlIOS);
		}else {
			www = new WWW(crossPromoXMLUrlWeb);
		}
		yield return www;
			if (www.error == null) {
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities in the download are not fetched.
				doc.XmlResolver = null;
				doc.LoadXml (www.text);
					ProcessGamesCount(doc.SelectNodes("games/count"));
					ProcessGames(doc.SelectNodes("games/game"));
			} else {
				Debug.Log("Zalrefen icon ERROR: "+ www.error);
			
			}
	}

	// Fetching Count of Games Available
	void ProcessGamesCount(XmlNodeList nodes){

		foreach (XmlNode node in nodes) {
			// Convert.ToInt16 throws on a non-numeric or out-of-range id, which ends the Start
			// coroutine.
			countAds = Convert.ToInt16 (node.Attributes.GetNamedItem ("id").Value);
		}
	}


	void ProcessGames(XmlNodeList nodes){

		foreach (XmlNode node in nodes) {
			// conditionals for checking and updating next game ID to fetch.
			if (pickGame < countAds) {
				// pickGame advances once per game node until it reaches countAds. With countAds 3
				// and pickGame 0, the first three nodes see 1, 2 and 3, so entries match when
				// their id equals their position.
				pickGame = pickGame + 1;
			}
			Debug.Log("id : " + pickGame );
			
			// finding the game with next id to be fetched.
			if (pickGame == Convert.ToInt16 (node.Attributes.GetNamedItem ("id").Value)) {
				promoText = node.SelectSingleNode ("bundleId").InnerText;
				if (promoText.Contains (Application.identifier)) {
					
					Debug.Log ("Bundle Identifier matched");
					adsValue = node.SelectSingleNode ("adsEnabled").InnerText;
					
					// Any text other than exactly "false" enables ads.
					if (adsValue == "false") {
						adsEnabling = false;
					} else {
						adsEnabling = true;
					}
					break;
				} else {
					Debug.Log ("finding next game id");
				}
				// Reached only when the id matches but the bundle ID does not; ads are then
				// enabled and the loop moves on.
				Debug.Log ("game not found so enablind default ads true");
				adsEnabling = true;
			}
		}
	}
}
