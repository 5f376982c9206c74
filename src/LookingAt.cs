using UnityEngine;

public class LookingAt : MonoBehaviour {
    private iMove imove;
    public Transform target;
    // Use this for initialization
    void Start () {
        imove = GetComponent<iMove>();
	}
	
	// Update is called once per frame
	void Update () {
        // Turns toward the target only while the iMove on this object reports firing.
        if (imove.isFiring)
        {
            transform.LookAt(target);

        }
	}
}
