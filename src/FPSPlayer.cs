using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;

    // Lowers hitPoints by damage; attacker is the hitting transform (may be null) and
    // isMeleeDamage tells whether it was a melee hit.
    public void ApplyDamage(float damage, Transform attacker, bool isMeleeDamage)
    {
        hitPoints -= damage;
    }
}
