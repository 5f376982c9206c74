/*
 * Every 3 seconds, switches a promotion button to a random entry of gameIcons, and opens the link
 * at the same index when the button is clicked. gameLinks therefore needs at least as many entries
 * as gameIcons, and gameIcons must not be empty.
 */
using UnityEngine.UI;
using UnityEngine;

public class MultipleINCP : MonoBehaviour {
    public Button btnIAP;
    public Sprite[] gameIcons;
    public string[] gameLinks;
    public int gameIndex;
	// Use this for initialization
	void Start () {
        InvokeRepeating("UpdateInAppPromtion", 0f, 3f);
	}
	
    public void InAppPromotion()
    {
        Application.OpenURL("" + gameLinks[gameIndex]);
    }
    void UpdateInAppPromtion()
    {
        gameIndex = Random.Range(0, gameIcons.Length);
        btnIAP.image.overrideSprite = gameIcons[gameIndex];
    }
}
