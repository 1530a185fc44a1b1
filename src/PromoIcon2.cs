/*
 * Shows a cross-promotion icon. It hides the icon, downloads a platform-specific XML ad list,
 * reads the ad count, and advances a shared counter to pick one game entry. That entry's text,
 * thumbnail and link are stored, and the thumbnail is then loaded and the icon shown. When the
 * link contains this app's own identifier, or after a tap, Start runs again to fetch the list and
 * pick the next entry.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PromoIcon2 : MonoBehaviour
{
	private int id;
	private string promoText;
	private string thumbURL;
	private string link;
	public RawImage promoImage;
	/// <summary>
	/// Static, so every instance shares the rotation position, and it carries over between Start
	/// runs.
	/// </summary>
	public static double pickGame;
	private string crossPromoXMLUrlIOS = "https://ads.example/promoads/ios_icon2.xml";

	private string crossPromoXMLUrlWeb = "https://ads.example/promoads/android_icon2.xml";

	private string crossPromoXMLUrlAndroid = "https://ads.example/promoads/android_icon2.xml";
	private int countAds = 3;

	private IEnumerator Start()
	{
		GetComponent<CanvasGroup>().alpha = 0.0f;

		WWW www;
		if (Application.platform == RuntimePlatform.Android)
		{
			www = new WWW(crossPromoXMLUrlAndroid);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			www = new WWW(crossPromoXMLUrlIOS);
		}
		else
		{
			www = new WWW(crossPromoXMLUrlWeb);
		}

		yield return www;

		if (www.error == null)
		{
			XmlDocument documento = new XmlDocument();
			documento.XmlResolver = null;
			documento.LoadXml(www.text);
			ProcessGamesCount(documento.SelectNodes("games/count"));
			ProcessGames(documento.SelectNodes("games/game"));
		}
		else
		{
			Debug.Log("Promo icon ERROR: " + www.error);
		}
	}

	private void ProcessGamesCount(XmlNodeList nodes)
	{
		foreach (XmlNode nodo in nodes)
		{
			// When several count nodes exist, the last one's id value wins.
			countAds = System.Convert.ToInt16(nodo.Attributes.GetNamedItem("id").Value);
		}
	}

	private void ProcessGames(XmlNodeList nodes)
	{
		// Starting from 0, the first pick is 1; with countAds 3, a value of 3 wraps back to 1.
		if (pickGame < countAds)
		{
			pickGame = (pickGame + 1);
		}
		else
		{
			pickGame = 1;
		}

		foreach (XmlNode nodo in nodes)
		{
			if (pickGame == System.Convert.ToInt16(nodo.Attributes.GetNamedItem("id").Value))
			{
				promoText = nodo.SelectSingleNode("promoText").InnerText;
				thumbURL = nodo.SelectSingleNode("thumbURL").InnerText;
				link = nodo.SelectSingleNode("Link").InnerText;
				if (link.Contains(Application.identifier))
				{
					Debug.Log("promo icon name matched");
					// Rerunning Start advances pickGame, so the app never promotes itself.
					StartCoroutine(Start());
					break;
				}
				Debug.Log("starting thumb setting : " + thumbURL);
				StartCoroutine("setThumb");
			}
		}
	}

	private IEnumerator setThumb()
	{
		WWW www = new WWW(thumbURL);
		yield return www;

		// The icon stays hidden unless the thumbnail downloads without error.
		if (www.error == null && www.progress == 1.0f)
		{
			promoImage.texture = www.texture;
			GetComponent<CanvasGroup>().alpha = 1.0f;
		}
	}

	public void goPromoGame()
	{
		Application.OpenURL(link);
		StartCoroutine(Start());
	}
}
