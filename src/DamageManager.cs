using UnityEngine;

/// <summary>
/// Sits on each enemy: its hit points, and the shared kill count that the waves, the doors and the
/// end screens read.
/// </summary>
public class DamageManager : MonoBehaviour {
    public static int deadEnemies;
    public float HP = 100f;
    public int Cash = 10;

    /// <summary>
    /// A head hit doubles the damage. At 0 the enemy dies once: the kill and its cash are counted, a
    /// kill by a head hit adds a headshot, and the enemy is taken out of the scene.
    /// </summary>
    public void ApplyDamage(float damage, bool headshot)
    {
        if (HP <= 0f)
        {
            return;
        }
        if (headshot)
        {
            damage *= 2f;
        }
        HP -= damage;
        if (HP <= 0f)
        {
            deadEnemies++;
            DeadEnemiesCounter.earnedcash += Cash;
            if (headshot)
            {
                PlayerPrefs.SetInt("Headshot", PlayerPrefs.GetInt("Headshot") + 1);
            }
            gameObject.SetActive(false);
        }
    }
}
