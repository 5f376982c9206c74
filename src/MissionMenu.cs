/*
 * Runs the in-mission pause menu. Escape while the mission HUD is showing, or the pause button,
 * shows an interstitial ad, pauses audio and game time, and sets the static isPaused and
 * iMove.pause flags. Resume reverses each of these, while home and retry only unpause audio before
 * loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MissionMenu : MonoBehaviour {
    public GameObject PauseMenuDialogue;
    public GameObject MissionMenuDialogue;
    public static bool isPaused = false;
    public Gun gunzooming;
    public Text current;
    public Text total;

    // Use this for initialization
    void Start()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
         // isPaused is static and outlives scene loads, so it is cleared together with time scale
         // and audio at the start of each mission.
         isPaused = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (MissionMenuDialogue.activeSelf ==true && Input.GetKeyUp(KeyCode.Escape))
        {
            clickPause();
        }
	}
    public void clickPause()
    {
        GoogleAdsManager.Instance.ShowInterstitial();
        AudioListener.pause = true;
        MissionMenuDialogue.SetActive(false);
        PauseMenuDialogue.SetActive(true);
        isPaused = true;
        iMove.pause = true;
        current.text = "" + DeadEnemiesCounter.earnedcash;
        // The run's cash is shown separately from the saved total because it is only added to the
        // saved Cash key at game over or win.
        total.text = "" + PlayerPrefs.GetInt("Cash");
        Time.timeScale = 0f;
    }
    public void clickResumeInPauseMenu()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        PauseMenuDialogue.SetActive(false);
        MissionMenuDialogue.SetActive(true);
        isPaused = false;
        iMove.pause = false;
    }
    public void clickHomeInPauseMenu()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene("MainMenu");
    }
    public void clickRetryInPauseMenu()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene("abc");
    }


   
}
