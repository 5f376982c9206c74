using UnityEngine;

/// <summary>
/// Sits on the player's camera and sets its field of view each frame: the normal view, or while
/// Zooming the view of ZoomFOVLists at IndexZoom (0 to 3, each step narrower).
/// </summary>
public class Gun : MonoBehaviour {
    public bool Zooming;
    public int IndexZoom;
    public float NormalFOV = 60f;
    public float[] ZoomFOVLists = { 40f, 30f, 20f, 10f };
    private Camera cam;

    // Use this for initialization
    void Start () {
        cam = GetComponent<Camera>();
    }

	// Update is called once per frame
	void Update () {
        if (Zooming)
        {
            cam.fieldOfView = ZoomFOVLists[IndexZoom];
        }
        else
        {
            cam.fieldOfView = NormalFOV;
        }
	}
}
