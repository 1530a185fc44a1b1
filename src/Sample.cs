/*
 * Test screen driven by UI buttons: it shows a click counter and a done panel, and loads scenes by
 * build index. Every frame it reloads the current scene when Escape is pressed and copies money
 * into txtRewarded.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using UnityEngine.SceneManagement;

public class Sample : MonoBehaviour {

	public Text text;
	public Text txtRewarded;

	int count = 0;

	public GameObject pnDone;

	int money;

	public GameObject canvasInAppStore;

	public void ButtonClick ()
        {
        // count++ is postfix, so the first click shows 0 and the counter then rises by one per
        // click.
        text.text = " Button Clicked " + count++;
		pnDone.SetActive (true);
        }

	public void resetDone(){
		pnDone.SetActive (false);
	}

	public void btnReward(){
		Debug.Log ("rewarded video");
	}

	public void btnShowNative(){
	}

	public void btnHideNative(){
	}

	public void btnOpenStore(){
		Debug.Log ("Level Up");
	}

	public void btnReloadScene(){
		SceneManager.LoadScene (0);
	}

	public void btnLoadNextScene(){
		SceneManager.LoadScene (1);
	}

	// Use this for initialization
	public void Start () {

	}

	void repeating(){
	}

	// Update is called once per frame
	public void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Debug.Log ("Reloading Level");
			// On Android the back button also reports as Escape.
			SceneManager.LoadScene (Application.loadedLevel);
		}

		txtRewarded.text = money.ToString ();

	}
}
