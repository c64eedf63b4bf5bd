/*
 * Fires a burst of bullet prefabs from rayCastEmitter the first time anything enters this object's
 * trigger, then calls LevelFailed three seconds later. Start finds the player-tagged object as
 * Target, picks a random shooting range and resets the static flags. Each trigger entry compares
 * the stored distance with that range to decide whether enemy turns toward Target and plays its
 * firing animation. The static flags are shared by every instance, and each instance's Start
 * resets them.
 */
using UnityEngine;

public class AttackersSniper : MonoBehaviour {

/// <summary>
/// Set in Start, so when several instances exist the one that started last is kept.
/// </summary>
public static AttackersSniper Instance;
public GameObject enemy;
public GameObject Target;

public static bool attack;
public float timer;

public Transform rayCastEmitter;
	public RaycastHit hit;  
	public GameObject[] hitcube;
	// bullet prefab
	public GameObject bullet;
	private bool fire;
	public float fireRate ;
	public float fireTimer;

public static bool hitplayer;

	public float distance;

public float distanceToShoot;

public static bool free ;
public static bool escape ;

void Start()
	{
		Instance = this;
		hitplayer = true;
		free = false;
		timer = 10;
		attack = false;
        Target = GameObject.FindGameObjectWithTag("Player");
        // With int arguments Random.Range excludes the maximum, so the range is a whole number
        // from 28 to 32.
        distanceToShoot = Random.Range (28, 33);
	
	}
	
	void OnTriggerEnter(Collider target)
	{

if(target.tag == "NotHit")
		{
		Debug.Log ("NOT HIT");
		}
		fire = true;
	
		// Only the first entry after Start gets past this guard. distance is set only inside it,
		// so later entries reuse that first measurement.
		if(hitplayer)
		{
		hitplayer= false;
		distance = Vector3.Distance(Target.transform.position, transform.position);

		// Twenty-one copies follow, all spawned at the same emitter position and rotation.
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;			
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;			
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;	
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;			
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;			
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;	
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;	
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;			
		Instantiate(bullet,rayCastEmitter.position, rayCastEmitter.rotation) ;
		escape = true;
		// Invoke finds the method by its name string, so renaming LevelFailed would make this call
		// do nothing.
		Invoke("LevelFailed", 3f);
		}

		// Example: a stored distance of 30 against a range of 31 sets attack; a range of 29 clears
		// it.
		if(distance <= distanceToShoot)
		attack = true;	
		else
		attack = false;
  
		
		if(attack == true) 
		{
			enemy.transform.LookAt(Target.transform);
			enemy.GetComponent<Animation>().Play("FireGun");
			fire = true;
			

		}
	
	}
	
	/// <summary>
	/// Sets the static failed flag first, then asks the GuiScript singleton to show the failure.
	/// </summary>
	void LevelFailed()
	{
		GuiScript.failed = true;
		GuiScript.Instance.FailFunction();
	}
}
