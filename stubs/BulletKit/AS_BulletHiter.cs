// Stand-in for the bullet kit's hit receiver: the part of a target that a bullet can hit.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;

    void Awake()
    {
        if (RootObject == null)
        {
            RootObject = transform.root.gameObject;
        }
    }

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
    }

    public void AddAudio(Vector3 point)
    {
        AudioSource audio = GetComponent<AudioSource>();
        if (audio)
        {
            audio.Play();
        }
    }
}
