/*
 * Each trigger entry from a "Bullet"-tagged collider subtracts damage from hitPoints. At zero or
 * below, Die increments the static counter, destroys this object and sets dead.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {

public static int counter;
public static bool dead;

public float damage = 10f;
public float hitPoints = 10f;

public GameObject Ragdoll;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	Debug.Log(hitPoints);
	
	}

	public void OnTriggerEnter(Collider col)
	{
	if(col.tag == "Bullet")
		{
	hitPoints -= damage;
	if(hitPoints <= 0)
	{
	Die();
	}
	
	}
	
	}
	
	public void Die()
	{
	counter ++;
	Destroy(this.gameObject);
	dead = true;
	}
}
