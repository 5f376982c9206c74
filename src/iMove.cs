using UnityEngine;

/// <summary>
/// Sits on each enemy. The enemies stand still until a shot alerts them (isRunning); then each runs to
/// its cover point and, once there, fires at the player every fireRate seconds of scaled time.
/// </summary>
public class iMove : MonoBehaviour {
    public static bool isRunning;
    public static bool pause;
    public bool isFiring;
    public Transform coverPoint;
    public PlayerHealthManager player;
    public float speed = 10f;
    public float fireRate = 2f;
    private float nextFire;

	// Update is called once per frame
	void Update () {
        if (isFiring)
        {
            if (Time.time >= nextFire)
            {
                player.decreaseHealth();
                nextFire = Time.time + fireRate;
            }
        }
        else if (isRunning)
        {
            transform.position = Vector3.MoveTowards(transform.position, coverPoint.position, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, coverPoint.position) < 0.01f)
            {
                isFiring = true;
                nextFire = Time.time + fireRate;
            }
        }
	}
}
