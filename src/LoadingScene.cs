/*
 * Loads the GamePlay scene in the background while filling a loading bar once per second, and lets
 * the scene activate and shows a black screen only after the bar is full.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LoadingScene : MonoBehaviour
{
    public Image LoadingBar;
    public Image BlackLoading;

    // Use this for initialization
    void Start()
    {
        // WaitForSeconds uses scaled time, so a time scale left at 0 would stall the fill loop.
        Time.timeScale = 1;

        Debug.Log("loading start : " + Time.time);
        StartCoroutine(FillBar(9f, LoadingBar));
    }

    AsyncOperation asyn;

    IEnumerator FillBar(float time, Image imagetofill)
    {
        // With time 9, each step adds 1/9, so the bar fills in about nine one-second steps.
        float Incrementalfill = 1 / time;

        asyn = SceneManager.LoadSceneAsync("GamePlay");
        // This holds the loaded scene back until the bar is full.
        asyn.allowSceneActivation = false;

        while (imagetofill.fillAmount < 1.0f)
        {
            imagetofill.fillAmount += Incrementalfill;
            yield return new WaitForSeconds(1);
        }

        Debug.Log("BlackScreen On : " + Time.time);

        asyn.allowSceneActivation = true;

        BlackLoading.gameObject.SetActive(true);
        Debug.Log(" : " + Time.time);
        yield break;

    }

    IEnumerator LateStart()
    {
        while (!asyn.isDone)
        {
            yield return null;
        }
    }
}
