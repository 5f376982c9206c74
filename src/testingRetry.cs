using UnityEngine;
using UnityEngine.SceneManagement;

public class testingRetry : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Loads a scene other than the one the pause and game-over retry buttons load.
    /// </summary>
    public void onRetry()
    {
        SceneManager.LoadScene("SnowMission");
    }
}
