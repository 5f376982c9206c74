/*
 * Spins the blades transform 20 degrees about its Y axis on a repeating invoke scheduled every
 * 0.01 seconds from Start. Update starts a new coroutine every frame, and the first one to finish
 * its 15-second wait calls CancelInvoke, which cancels every pending invoke on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Helicopter : MonoBehaviour {
    public Transform blades;
    public GameObject helicopter;
    // Use this for initialization
    void Start () {
        InvokeRepeating("bladesRotate",0f, 0.01f);
    }
	
	// Update is called once per frame
	void Update () {
        StartCoroutine(cancellingRotation());
	}
    public void bladesRotate()
    {
        blades.Rotate(0f, 20f, 0f);
    }
    IEnumerator cancellingRotation()
    {
        yield return new WaitForSeconds(15);
        CancelInvoke();
    }
}
