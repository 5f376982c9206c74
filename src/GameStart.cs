/*
 * Runs a seven-wave sequence driven entirely by the shared static kill count
 * DamageManager.deadEnemies, which other code increments. Start resets the run's static totals,
 * activates only the first wave root and sets the HUD to wave 1 with 0/3 kills. Update then calls
 * checkWave every frame, which maps the current count to the HUD text and, at each wave boundary,
 * swaps the active wave object and starts a coroutine that shows a banner and plays a sound. The
 * WaveChangeMusic flag keeps each boundary from firing on every frame the count stays there.
 * OpeningDoor reads the isopen field of this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStart : MonoBehaviour {

    /// <summary>
    /// Wave1 to Wave7 are parent objects for each wave; checkWave switches the active one as the
    /// kill count reaches 3, 6, 10, 13, 17 and 22.
    /// </summary>
    public GameObject Wave1;
    public GameObject Wave2;
    public GameObject Wave3;
    public GameObject Wave4;
    public GameObject Wave5;
    public GameObject Wave6;
    public GameObject Wave7;
    public Text wavenumber;
    public Text enemyNumber;
    /// <summary>
    /// OpeningDoor reads this through the object named WaveSequenceManager; nothing in this class
    /// changes it, so its value comes from the inspector.
    /// </summary>
    public bool isopen;
    public bool islifted;
    public AudioClip radio;
    public AudioClip waveChanger;
    /// <summary>
    /// Guards each wave-change branch: it is set true when a boundary fires, so later frames at the
    /// same count skip that branch, and set false again one kill before the next boundary so that
    /// boundary can fire.
    /// </summary>
    public bool WaveChangeMusic;
    public GameObject newWaveImage;
    public GameObject finalWaveImage;
    public GameObject FinalHeli;

    // Use this for initialization
    void Start()
    {
        // The kill count and the run's cash are static, so both must be reset here or a reloaded
        // scene would resume from the previous run's totals.
        DamageManager.deadEnemies = 0;
        DeadEnemiesCounter.earnedcash = 0;
        GetComponent<AudioSource>().PlayOneShot(radio);
        iMove.isRunning = false;
        Wave1.SetActive(true);
        Wave2.SetActive(false);
        Wave3.SetActive(false);
        Wave4.SetActive(false);
        Wave5.SetActive(false);
        Wave6.SetActive(false);
        Wave7.SetActive(false);
        FinalHeli.SetActive(false);
        WaveChangeMusic = false;
        newWaveImage.SetActive(false);
        finalWaveImage.SetActive(false);
        Debug.Log("Wave 1 is currently Active");
        wavenumber.text = 1 + "";
        // Kill progress is shown per wave, not as the overall total: the text counts from 0 up to
        // that wave's size.
        enemyNumber.text = 0 + "/" + 3;


    }
	
    /// <summary>
    /// The kill count is polled every frame rather than reported by an event, so each branch must
    /// either be safe to repeat or be guarded. Wave sizes are 3, 3, 4, 3, 4, 5 and 5, summing to
    /// 27. For example, 13 kills means waves of 3+3+4+3 are done, so wave 5 starts at 0/4. Counts
    /// above 27 match no branch and leave the HUD unchanged.
    /// </summary>
    void checkWave()
    {
        if (DamageManager.deadEnemies == 1)
        {
            enemyNumber.text = 1 + "/" + 3;
        }
        else if (DamageManager.deadEnemies == 2)
        {
            enemyNumber.text = 2 + "/" + 3;
        }
        else if (DamageManager.deadEnemies == 3 && !WaveChangeMusic)
        {
            // This is the first frame of wave 2. WaveChangeMusic is still false from Start, so the
            // branch runs once; reaching 5 kills clears the flag again before the boundary at 6.
            iMove.isRunning = false;
            Wave1.SetActive(false);
            Wave2.SetActive(true);
            wavenumber.text = 2 + "";
            enemyNumber.text = 0 + "/" + 3;
            StartCoroutine(waveChangerSound());
            WaveChangeMusic = true;
        }
        else if (DamageManager.deadEnemies == 4)
        {
            enemyNumber.text = 1 + "/" + 3;
        }
        else if (DamageManager.deadEnemies == 5)
        {
            enemyNumber.text = 2 + "/" + 3;
            WaveChangeMusic = false;
        }
        else  if (DamageManager.deadEnemies == 6 && !WaveChangeMusic)
        {
            iMove.isRunning = false;
            Wave2.SetActive(false);
            Wave3.SetActive(true);
            wavenumber.text = 3 + "";
            enemyNumber.text = 0 + "/" + 4;
            Debug.Log("Wave 3 is active ");
            StartCoroutine(waveChangerSound());
            WaveChangeMusic = true;

        }
        else if (DamageManager.deadEnemies == 7)
        {
            enemyNumber.text = 1 + "/" + 4;
        }
        else if (DamageManager.deadEnemies == 8)
        {
            enemyNumber.text = 2 + "/" + 4;
        }
        else if (DamageManager.deadEnemies == 9)
        {
            enemyNumber.text = 3 + "/" + 4;
            WaveChangeMusic = false;
        }
        else if (DamageManager.deadEnemies == 10 && !WaveChangeMusic)
        {
            iMove.isRunning = false;
            Wave3.SetActive(false);
            Wave4.SetActive(true);
            wavenumber.text = 4 + "";
            enemyNumber.text = 0 + "/" + 3;
            Debug.Log("Wave 4 is active");
            StartCoroutine(waveChangerSound());
            WaveChangeMusic = true;

        }
        else if (DamageManager.deadEnemies == 11)
        {
            enemyNumber.text = 1 + "/" + 3;
        }
        else if (DamageManager.deadEnemies == 12)
        {
            enemyNumber.text = 2 + "/" + 3;
            WaveChangeMusic = false;
        }
        else if (DamageManager.deadEnemies == 13 && !WaveChangeMusic)
        {
            iMove.isRunning = false;
            Wave4.SetActive(false);
            Wave5.SetActive(true);
            wavenumber.text = 5 + "";
            enemyNumber.text = 0 + "/" + 4;
            Debug.Log("Wave 5 is active");
            StartCoroutine(waveChangerSound());
            WaveChangeMusic = true;

        }
        else if (DamageManager.deadEnemies == 14)
        {
            enemyNumber.text = 1 + "/" + 4;
        }
        else if (DamageManager.deadEnemies == 15)
        {
            enemyNumber.text = 2 + "/" + 4;
        }
        else if (DamageManager.deadEnemies == 16)
        {
            enemyNumber.text = 3 + "/" + 4;
            WaveChangeMusic = false;
        }
        else if (DamageManager.deadEnemies == 17 && !WaveChangeMusic)
        {
            iMove.isRunning = false;
            Wave5.SetActive(false);
            Wave6.SetActive(true);
            wavenumber.text = 6 + "";
            enemyNumber.text = 0 + "/" + 5;
            Debug.Log("Wave 6 is active");
            StartCoroutine(waveChangerSound());
            WaveChangeMusic = true;

        }
        else if (DamageManager.deadEnemies == 18)
        {
            enemyNumber.text = 1 + "/" + 5;
        }
        else if (DamageManager.deadEnemies == 19)
        {
            enemyNumber.text = 2 + "/" + 5;
        }
        else if (DamageManager.deadEnemies == 20)
        {
            enemyNumber.text = 3 + "/" + 5;
        }
        else if (DamageManager.deadEnemies == 21)
        {
            enemyNumber.text = 4 + "/" + 5;
            WaveChangeMusic = false;
        }
        else if (DamageManager.deadEnemies == 22 && !WaveChangeMusic)
        {
            iMove.isRunning = false;
            // The final wave also enables the helicopter object and uses the final-wave banner
            // instead of the regular one.
            FinalHeli.SetActive(true);
            Wave6.SetActive(false);
            Wave7.SetActive(true);
            wavenumber.text = 7 + "";
            enemyNumber.text = 0 + "/" + 5;
            Debug.Log("Final Wave is active");
            StartCoroutine(bossChangerSound());
            WaveChangeMusic = true;

        }
        else if (DamageManager.deadEnemies == 23)
        {
            enemyNumber.text = 1 + "/" + 5;
        }
        else if (DamageManager.deadEnemies == 24)
        {
            enemyNumber.text = 2 + "/" + 5;
        }
        else if (DamageManager.deadEnemies == 25)
        {
            enemyNumber.text = 3 + "/" + 5;
        }
        else if (DamageManager.deadEnemies == 26)
        {
            enemyNumber.text = 4 + "/" + 5;
            WaveChangeMusic = false;
        }

        else if (DamageManager.deadEnemies == 27)
        {
            // At 27 kills the count text reads ended; PlayerHealthManager shows the win dialog at
            // the same count.
            enemyNumber.text = "ended";
        }

    }
    void Update () {
        checkWave();
    }
    /// <summary>
    /// Shows the new-wave banner for 3 seconds of scaled game time, then plays the wave-change clip
    /// and hides the banner; while Time.timeScale is 0 the wait does not advance.
    /// </summary>
    IEnumerator waveChangerSound()
    {
        newWaveImage.SetActive(true);
        yield return new WaitForSeconds(3f);
        GetComponent<AudioSource>().PlayOneShot(waveChanger);
        newWaveImage.SetActive(false);


    }
    IEnumerator bossChangerSound()
    {
        finalWaveImage.SetActive(true);
        yield return new WaitForSeconds(3f);
        GetComponent<AudioSource>().PlayOneShot(waveChanger);
        finalWaveImage.SetActive(false);
    }
}
