/*
 * Runs the main menu. Start shows only the main panel with normal time and audio. Update refreshes
 * the saved cash text every frame, opens the exit dialog on Escape, enables the free-cash button
 * while a rewarded video is ready, and adds 20 to saved cash once a video has been watched. Play
 * leads to level selection, and choosing a level shows a loading screen for 3 seconds before
 * loading the mission scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartMainMenu : MonoBehaviour {
    public GameObject exitDialogue;
    public GameObject MainMenuDialogue;
    public GameObject LevelSelection;
    public GameObject LoadingScreen;
    public GameObject soundOnBtn;
    public GameObject soundOffBtn;
    public AudioClip Shootsound;
    public AudioClip Reloadsound;
    public Button FreeCashbutton;
    public Text score;
   


    // Use this for initialization
    void Start () {
        // Leaving a mission through the pause menu's home button keeps time frozen, so time and
        // audio are both restored here.
        Time.timeScale = 1f ; 
        AudioListener.pause = false;
        MainMenuDialogue.SetActive(true);
        LevelSelection.SetActive(false);
        exitDialogue.SetActive(false);
        LoadingScreen.SetActive(false);
        FreeCashbutton.interactable = false;
        

    }
	
	// Update is called once per frame
	void Update () {
        score.text = "" + PlayerPrefs.GetInt("Cash").ToString();
        if (MainMenuDialogue.activeSelf == true && Input.GetKeyDown(KeyCode.Escape))
        {
            exitDialogue.SetActive(true);
            MainMenuDialogue.SetActive(false);
        }
        if (UnityAdsManager.Instance.isVideoReady)
        {
            FreeCashbutton.interactable = true;
        }
        else
        {
            FreeCashbutton.interactable = false;
        }
        if (UnityAdsManager.Instance.isWatched)
        {
            // The mission's health manager also reads isWatched; clearing it here makes each
            // watched video pay 20 once.
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 20);
            UnityAdsManager.Instance.isWatched = false;
        }
    }

    public void clickPlay()
    {
        MainMenuDialogue.SetActive(false);
        LevelSelection.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(Reloadsound);
        GoogleAdsManager.Instance.ShowInterstitial();

    }
    public void clickMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
    public void clickShare()
    {
        // The shared text labels the saved Cash total as the best score.
        SocialNetworks.ShareURL("Mountain Valley Sniper " + "\nMy Best Score: " + PlayerPrefs.GetInt("Cash") + "\n\nDownload Now, For Free!", "https://play.google.com/store/apps/details?id=com.example.sniper");
    }
    public void clickRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper");
    }
   
    public void clickYes()
    {
        Application.Quit();
    }
    public void clickNo()
    {
        exitDialogue.SetActive(false);
        MainMenuDialogue.SetActive(true);
    }
    public void clickLevel()
    {
        
        GetComponent<AudioSource>().PlayOneShot(Reloadsound);
        LevelSelection.SetActive(false);
        LoadingScreen.SetActive(true);
        StartCoroutine(showLoadingLevels());

    }
    public void clickBack()
    {
        LevelSelection.SetActive(false);
        MainMenuDialogue.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(Reloadsound);
    }
    /// <summary>
    /// OnSoundOn pauses the global audio listener and shows the off button; OnSoundOff does the
    /// reverse.
    /// </summary>
    public void OnSoundOn()
    {
        AudioListener.pause = true;
        soundOffBtn.SetActive(true);
        soundOnBtn.SetActive(false);
    }
    public void OnSoundOff()
    {
        
        AudioListener.pause = false;
        soundOffBtn.SetActive(false);
        soundOnBtn.SetActive(true);
    }



    /// <summary>
    /// The wait runs on scaled time, which Start set to 1, so the loading screen shows for 3
    /// seconds before the mission scene loads.
    /// </summary>
    IEnumerator showLoadingLevels()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("abc");
    }
    public void clickFreeCash()
    {
        
            UnityAdsManager.Instance.ShowUnityRewardedVideoAd();
        

    }

}
