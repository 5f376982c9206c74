using UnityEngine;

/// <summary>
/// Sits on the player's camera beside the Gun: the zoom and shoot actions of the HUD buttons.
/// </summary>
public class GunHanddle : MonoBehaviour {
    public float Damage = 60f;
    private Gun gun;

    // Use this for initialization
    void Start () {
        gun = GetComponent<Gun>();
    }

    public void Zoom()
    {
        gun.Zooming = !gun.Zooming;
    }
    public void ZoomAdjust(int step)
    {
        gun.IndexZoom = Mathf.Clamp(gun.IndexZoom + step, 0, 3);
    }
    /// <summary>
    /// Fires along the camera's forward direction; the shot alerts the enemies, and an enemy hit takes
    /// the gun's damage, as a headshot when the collider hit is its head.
    /// </summary>
    public void Shoot()
    {
        iMove.isRunning = true;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            DamageManager enemy = hit.collider.GetComponentInParent<DamageManager>();
            if (enemy != null)
            {
                enemy.ApplyDamage(Damage, hit.collider.gameObject.tag == "Head");
            }
        }
    }
}
