/*
 * Runs the main menu: each button handler plays a click and switches which panel is visible, the
 * rate buttons open store links, and Escape either goes back to the main menu or, when already
 * there, calls Exit on the Android activity. The click comes from an AudioSource that Start adds,
 * so PlaySound works only after Start.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenuUI : MonoBehaviour
{

    #region Variables

    [Header("Audio Settings")]

    public AudioClip BtnClickClip;

    private AudioSource srcBtnClick;
    public AudioSource Gameaudio;

    [Header("Panels")]
    public GameObject MainMenu;
    public GameObject panelLevel;
    public GameObject helpScreen;
    public GameObject exit_Panel;
    public GameObject rate_Us_Panel;

    [Header("Others")]
    public static bool firstLoad;
    #endregion

    #region ButtonFunction
    // Use this for initialization
    void Start()
    {
        Gameaudio.Play();
        // PlaySound uses this source, so a handler that runs before Start would have no source to
        // play.
        srcBtnClick = gameObject.AddComponent<AudioSource>();
        rate_Us_Panel.SetActive(false);
        AudioListener.pause = false;
        // AudioListener.pause and Time.timeScale are global and persist across scene loads, so
        // both are cleared here.
        Time.timeScale = 1;
    }

    public void btn_Play()
    {
        PlaySound();
        MainMenu.SetActive(false);
        panelLevel.SetActive(true);

    }

    public void btn_RemoveAds()
    {
        PlaySound();
    }

    public void btn_help()
    {
        PlaySound();
        MainMenu.SetActive(false);
        helpScreen.SetActive(true);
    }
    public void btn_help_Back()
    {
        PlaySound();
        MainMenu.SetActive(true);
        helpScreen.SetActive(false);
    }
    public void btn_More_Fun()
    {
        PlaySound();
        Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());
    }
    /// <summary>
    /// The rate handlers only change the panel and open the link, with no click sound.
    /// </summary>
    public void btn_rate_Now()
    {
        Application.OpenURL(ZalrefenSdk.Instance.RateUsURL());
        rate_Us_Panel.SetActive(false);
    }
    public void btn_rate_Later()
    {
        rate_Us_Panel.SetActive(false);
    }

        public void exitGame()
        {
        // This uses the Android Java bridge to call Exit on the current activity, so it works only
        // in an Android player.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Exit");
            }
        }
    }

    #endregion

    #region Optional
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape hides the level and help panels, but leaves the exit panel as it is.
            if (MainMenu.activeSelf == true)
            {
                exitGame();
            }
            else
            {
                PlaySound();
                MainMenu.SetActive(true);
                panelLevel.SetActive(false);
                helpScreen.SetActive(false);
            }
        }
    }

    public void btn_Exit()
    {
        PlaySound();

        exitGame();
    }
    public void btn_Exit_Yes()
    {
        PlaySound();

        // This exits through Application.Quit, not through the activity Exit call used elsewhere.
        Application.Quit();
    }

    public void btn_Exit_No()
    {
        PlaySound();

        exit_Panel.SetActive(false);
        MainMenu.SetActive(true);
    }
    #endregion

    #region PlaySound
    public void PlaySound()
    {
        // Setting the clip and calling Play restarts the sound, so a quick second press cuts off
        // the first click.
        srcBtnClick.clip = BtnClickClip;
        srcBtnClick.Play();
    }
    #endregion
}
