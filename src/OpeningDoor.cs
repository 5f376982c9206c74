/*
 * Opens a pair of doors once, turning them 90 degrees in opposite directions, on the first frame
 * where seven or more enemies are dead and the GameStart on WaveSequenceManager has isopen false.
 * The open flag stops this relative rotation from repeating every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpeningDoor : MonoBehaviour {
    public Transform leftDoor;
    public Transform rightDoor;
    public bool open;
    // Use this for initialization
    void Start () {
        open = false;
	}
	
	// Update is called once per frame
	void Update () {

        DoorOpen();
		
	}
    public void DoorOpen()
    {
       
        if (GameObject.Find("WaveSequenceManager").GetComponent<GameStart>().isopen == false && DamageManager.deadEnemies >= 7 && open == false)
            {
                leftDoor.Rotate(0f, -90f, 0f);
                rightDoor.Rotate(0f, 90f, 0f);
                open = true;
            }


    }
}
