/*
 * Runs LevelSelection.startDialog when the scene starts, then loads MainMenu three seconds later.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScene : MonoBehaviour
{
    void Start()
    {
        LevelSelection.startDialog();
        StartCoroutine(lateStart());
    }

    IEnumerator lateStart()
    {
        // WaitForSeconds uses scaled time, so a zero time scale holds the splash.
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("MainMenu");
    }
}
