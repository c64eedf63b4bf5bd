using UnityEngine;

/// <summary>
/// The rifle: the fire button launches its bullet from the muzzle and raises shot, which every
/// level script reads; the scope button toggles Zooming.
/// </summary>
public class Gun : MonoBehaviour
{
    public static bool shot;
    public bool Zooming;
    public GameObject bullet;
    public Transform muzzle;

    public void FireButton()
    {
        shot = true;
        Instantiate(bullet, muzzle.position, muzzle.rotation);
    }

    public void ScopeButton()
    {
        Zooming = !Zooming;
    }
}
