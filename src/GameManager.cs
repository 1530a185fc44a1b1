/*
 * Runs a level's screens and flow: pause, resume, replay, next level, main menu, level complete
 * and game over. Start undoes the time scale and audio pause left by earlier scenes and plays the
 * fade-in. LevelComplete and GameOver share two flags, so only the first to arrive shows its
 * panel. Completion also advances the stored unlocked level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    public GameObject pnLevelComplete;
    public GameObject pnGamePlay;
    public GameObject pnGameOver;
    public GameObject pnPause;

    public GameObject nextButton;
    public GameObject pnPleaseWait;

    public LevelManager levelManager;
    public AudioSource GamesAudio;

    public Image Fade;
    public Animator FadeAnim;

    bool isCompleted = false;
    bool isOver = false;
    // Use this for initialization
    void Start() {
          GamesAudio.Play();
        FadeAnim = Fade.GetComponent<Animator>();

        FadeAnim.SetTrigger("Start");
        Invoke("FadeImageOff", 0.5f);

        // Pausing sets the time scale to 0 and completion pauses audio. Both settings persist
        // across scene loads, so they are reset here.
        Time.timeScale = 1;
        AudioListener.pause = false;
        pnPleaseWait.SetActive(false);

        if (!levelManager) {
            levelManager = FindObjectOfType<LevelManager>();
        }

        Debug.Log("Start Ended");
        Debug.Log("s end : " + Time.time);

    }

    IEnumerator WaitForAdState() {

        Debug.Log("Wait For Ad State");
        // Polls once per frame until the ads SDK reports Closed, then replays the fade.
        while (ZalrefenSdk.Instance.DoneWithAds != InterstitalState.Closed) {
            yield return null;
        }
        FadeAnim.SetTrigger("Start");
        Invoke("FadeImageOff", 1.5f);
        Debug.Log("Wait For Ad State Ended");


    }
    public bool AdFailed() {
        return ZalrefenSdk.Instance.DoneWithAds == InterstitalState.RequestFailed ||
                ZalrefenSdk.Instance.DoneWithAds == InterstitalState.NotLoaded;
    }

    void Awake() {

    }

    public void btn_Next() {

        // Level stops at Levels.Length. With 10 levels and Level 10, it stays 10 before the
        // loading scene opens.
        if (Preferences.Instance.Level < levelManager.Levels.Length) {
            Preferences.Instance.Level = Preferences.Instance.Level + 1;
        }

        SceneManager.LoadScene("LoadingScene");
        
    }

    public void btn_MainMenu() {
        // WaitForSeconds uses scaled time, so if pause had left the time scale at 0, the menu
        // would never load.
        Time.timeScale = 1;
        StartCoroutine(lateMenuGo());
    }
    IEnumerator lateMenuGo() {
        pnPleaseWait.SetActive(true);
        yield return new WaitForSeconds(0.5f);


        SceneManager.LoadScene("MainMenu");
    }

    public void btn_Replay() {
        
        pnPleaseWait.SetActive(true);
        SceneManager.LoadScene("LoadingScene");
    }

    public void btn_pause() {
        Time.timeScale = 0;
        pnGamePlay.SetActive(false);

        pnPause.SetActive(true);
    }

    public void btn_resume() {
        Time.timeScale = 1;
        pnGamePlay.SetActive(true);

        pnPause.SetActive(false);
    }

    public void btn_moreFun() {
        Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());
    }

    public void GameOver() {
        // Each of GameOver and LevelComplete sets its own flag once, and whichever comes first
        // blocks the other's panel. For example, LevelComplete followed by GameOver sets isOver
        // but returns at isCompleted, so no game-over panel appears.
        if (isOver)
            return;

        isOver = true;

        Debug.Log("Game Over Fun");

        if (isCompleted)
            return;

        StartCoroutine(waitGameOver());

    }

    public void LevelComplete() {
        if (isCompleted)
            return;

        isCompleted = true;

        Debug.Log("Level Complete Fun");

        if (isOver)
            return;

        StartCoroutine(waitlevelComplete());
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            btn_pause();
        }
    }

    IEnumerator waitlevelComplete() {
        Debug.Log("Level Complete");

        // Unlocks the next level only when the highest unlocked one was just beaten, capped at
        // Levels.Length. Level 3 with LevelUnlock 3 raises it to 4, while replaying level 2
        // changes nothing.
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock) {
            if (Preferences.Instance.LevelUnlock < levelManager.Levels.Length) {
                Preferences.Instance.LevelUnlock = Preferences.Instance.LevelUnlock + 1;
            }
        }

        pnGamePlay.SetActive(false);
        pnLevelComplete.SetActive(true);

        if (Preferences.Instance.Level >= levelManager.Levels.Length) {
            nextButton.SetActive(false);
        }
        yield return new WaitForSeconds(2);
        // Audio pauses two seconds after the panel shows; Start turns it back on in the next
        // scene.
        AudioListener.pause = true;
    }

    IEnumerator waitGameOver() {
        pnGameOver.SetActive(true);
        pnGamePlay.SetActive(false);

        yield return new WaitForSeconds(2);
    }
    void FadeImageOff() {
        Fade.gameObject.SetActive(false);
    }
}
