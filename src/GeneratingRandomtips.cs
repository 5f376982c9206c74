using UnityEngine.UI;
using UnityEngine;

public class GeneratingRandomtips : MonoBehaviour {
    public string[] tips;
    public Text info;

    // Use this for initialization
    void Start () {
        generateRandmTips();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void generateRandmTips()
    {
        // Only indices 0 to 5 are drawn, so the tips array needs at least six entries and any
        // entry past the sixth is never shown.
        info.text = tips[Random.Range(0,6)];
    }
}
