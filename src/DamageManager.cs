using UnityEngine;

/// <summary>
/// A target's health. The kill counts once: 10 points, the target is hidden and GuiScript checks
/// whether the score completes the level.
/// </summary>
public class DamageManager : MonoBehaviour
{
    public int hp = 100;

    public void ApplyDamage(int damage, Vector3 force, float distance, int suffix)
    {
        if (hp <= 0)
        {
            return;
        }
        hp -= damage;
        if (hp <= 0)
        {
            General.score += 10;
            gameObject.SetActive(false);
            GuiScript.Instance.CompleteFunction();
        }
    }
}
