/*
 * Types a message into a Text one character at a time. Each new call cancels any typing still
 * running and clears the text first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZalrefenAutoType : MonoBehaviour {

	private string message;
	public float letterPause = 0.2f;

	public void typeText(Text txt, string messg) {
		message = messg;
		txt.text = string.Empty;
		StopAllCoroutines ();
		StartCoroutine (TypeText(txt));
	}

	IEnumerator TypeText(Text txt) {
		foreach(char letter in message.ToCharArray()) {
			txt.text += letter;
			// Each letter waits one frame plus letterPause.
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
	}
}
