/*
 * Tracks the player's health and ends the mission. decreaseHealth shrinks the health bar, and
 * Update checks every frame: a zero-width bar triggers game over and 27 kills trigger the win
 * dialog, each adding the run's cash to the saved Cash key. A health refill costs 100 earned cash
 * plus a watched rewarded video, going through clickBuyHealth, then clickWatchVideo, then the
 * isWatched flag that Update consumes. The class also passes zoom and shoot button presses to the
 * gun and keeps the scope overlay and zoom buttons in step with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHealthManager : MonoBehaviour {
    public float cur_Health;
    public float max_Health = 100f;
    public GameObject HealthBar;
    public GameObject MissionDialogue;
    public GameObject GameOverDialogue;
    public GameObject YouWinDialogue;
    public GameObject adConfirmationdialogue;
    public GameObject scope;
    public float calc_Health;
    public Gun gunzooming;
    public GunHanddle gun;
    public Text EKText;
    public Text HeadshotText;
    public Text EarnedCashText;
    public Text WinEKText;
    public Text WinHeadshotText;
    public Text WinEarnedCashText;
    private bool isGameOver;
    public Button buyEnabledButton;
    public Text Info;
    public Button ZoomIn;
    public Button ZoomOut;
    public Button Zoom;
    public bool showaddOnce;


    // Use this for initialization
    void Start () {
        // Headshot lives in PlayerPrefs and is zeroed here, so the end dialogs show a count that
        // starts from this run.
        PlayerPrefs.SetInt("Headshot", 0);
        isGameOver = false;
        GameOverDialogue.SetActive(false);
        MissionDialogue.SetActive(true);
        YouWinDialogue.SetActive(false);
        adConfirmationdialogue.SetActive(false);
        cur_Health = max_Health;
        showaddOnce = false;
        buyEnabledButton.interactable = false;


    }
	
	// Update is called once per frame
	void Update () {
        checkGameOverDialogue();
        checkIndexZoom();
        


        // Win and game over share isGameOver, so only the first to fire shows its dialog; the flag
        // matters because Update keeps running at timeScale 0.
        if (DamageManager.deadEnemies == 27&& isGameOver == false)
        {
            showWinDialogue();
            Debug.Log("You Win");
         
        }
        // The buy button is enabled only while both conditions hold; for example, 120 earned cash
        // with no video ready leaves it disabled.
        if (DeadEnemiesCounter.earnedcash >= 100 && UnityAdsManager.Instance.isVideoReady )
        {
            buyEnabledButton.interactable = true;
        }
        else
        {
            buyEnabledButton.interactable = false;
        }
       
        // The main menu also reads isWatched and treats it as a cash reward; here it refills
        // health, and clearing it makes the refill happen once per watched video.
        if (UnityAdsManager.Instance.isWatched )
        {
            HealthBar.transform.localScale = new Vector3 (1f,HealthBar.transform.localScale.y,HealthBar.transform.localScale.z);
            // The 100 cost matches the cash threshold that enables the buy button.
            DeadEnemiesCounter.earnedcash -= 100;
            StartCoroutine(healthFilled());
            cur_Health = max_Health;
            adConfirmationdialogue.SetActive(false);
            MissionDialogue.SetActive(true);
            Time.timeScale = 1f;
            UnityAdsManager.Instance.isWatched = false;


        }




    }
    public void decreaseHealth()
    {
        // Each hit removes 5 of 100, so 20 hits empty the bar; after one hit, 95/100 = 0.95
        // becomes the bar's x scale.
        cur_Health -= 5f;
        calc_Health = cur_Health / max_Health;
        setHealthBar(calc_Health);
    }

    public void setHealthBar(float myHealth)
    {
        // Clamping turns any negative ratio into exactly 0, the value checkGameOverDialogue
        // compares against.
        HealthBar.transform.localScale = new Vector3(Mathf.Clamp(myHealth, 0f, 1f), HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
    }

    public void clickZoomButton()
    {
        gun.Zoom();

        if(scope.activeSelf == true)
        {
            scope.SetActive(false);
        }
        else
        {
            scope.SetActive(true);
        }
        
            
        

    }
    public void clickshootbutton()
    {
        gun.Shoot();
        if (gunzooming.Zooming == true)
        {
            // While zoomed, each shot hides the scope and disables the zoom button for 0.4 seconds
            // of scaled time.
            StartCoroutine(shootingDelay());
        }
    }
    public void clickZoomIn()
    {
        gun.ZoomAdjust(1);
    }
    public void clickZoomOut()
    {
        gun.ZoomAdjust(-1);
    }
    public void checkGameOverDialogue()
    {
        // Game over is read from the bar's scale rather than cur_Health; in this class only
        // setHealthBar and the refill write that scale.
        if(HealthBar.transform.localScale.x == 0 && isGameOver == false)
        {
            GoogleAdsManager.Instance.ShowInterstitial();
            gunzooming.Zooming = false;
            MissionDialogue.SetActive(false);
            GameOverDialogue.SetActive(true);
            EKText.text = DamageManager.deadEnemies + "";
            HeadshotText.text = "" + PlayerPrefs.GetInt("Headshot");
            EarnedCashText.text = " "+ DeadEnemiesCounter.earnedcash;
            // Earned cash is added to the saved total only once, because isGameOver is set below.
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + DeadEnemiesCounter.earnedcash);
            AudioListener.pause = true;
            isGameOver = true;
            Time.timeScale = 0f;
        }
        
    }
    public void clickRetryGameOver()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        
        SceneManager.LoadScene("abc");
    }
    public void clickHomeGameOver()
    {
        Time.timeScale = 1f;
        
        AudioListener.pause = false;
        
        SceneManager.LoadScene("MainMenu");
    }
    public void clickBuyHealth()
    {
        adConfirmationdialogue.SetActive(true);
        MissionDialogue.SetActive(false);
        // Freezing time also holds the 3-second health message and the shot-delay coroutines until
        // time resumes.
        Time.timeScale = 0f;

    }
    public void clickWatchVideo()
    {
        UnityAdsManager.Instance.ShowUnityRewardedVideoAd();
    }
    public void clickCancelAd()
    {
        Time.timeScale = 1f;
        adConfirmationdialogue.SetActive(false);
        MissionDialogue.SetActive(true);
    }
    IEnumerator shootingDelay()
    {
        scope.SetActive(false);
        Zoom.interactable = false;
        
        yield return new WaitForSeconds(0.4f);
        scope.SetActive(true);
        Zoom.interactable = true;
    }
    IEnumerator healthFilled()
    {
        Info.text = "Health Refilled ";
        yield return new WaitForSeconds(3f);
        Info.text = "";

    }
    IEnumerator notEnoughCash()
    {
        Info.text = "Not Enough Cash. Need 100  ";
        yield return new WaitForSeconds(3f);
        Info.text = "";

    }
    /// <summary>
    /// IndexZoom 0 disables zoom out and 3 disables zoom in, while 1 and 2 enable both; any other
    /// value leaves both buttons as they were.
    /// </summary>
    public void checkIndexZoom()
    {
        if(gunzooming.IndexZoom == 1)
        {

            ZoomIn.interactable = true;
            ZoomOut.interactable = true;


        }
       else if (gunzooming.IndexZoom == 2)
        {

            ZoomIn.interactable = true;
            ZoomOut.interactable = true;

        }
        else if (gunzooming.IndexZoom == 3)
        {

            ZoomIn.interactable = false;
            ZoomOut.interactable = true;

        }
        else if (gunzooming.IndexZoom == 0)
        {

            ZoomOut.interactable = false;
            ZoomIn.interactable = true;
        }
    }
    public void showWinDialogue()
    {
        GoogleAdsManager.Instance.ShowInterstitial();
        gunzooming.Zooming = false;
        MissionDialogue.SetActive(false);
        YouWinDialogue.SetActive(true);
        WinEKText.text = DamageManager.deadEnemies + "";
        WinHeadshotText.text = "" + PlayerPrefs.GetInt("Headshot");
        WinEarnedCashText.text = " " + DeadEnemiesCounter.earnedcash;
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + DeadEnemiesCounter.earnedcash);
        AudioListener.pause = true;
        isGameOver = true;
        Time.timeScale = 0f;
    }
    
    


}
