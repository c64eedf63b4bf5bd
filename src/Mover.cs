/*
 * Moves this object's NavMeshAgent toward the object tagged destination while Attackers.attack is
 * false, and disables the agent while it is true, checking every frame.
 */
using UnityEngine;
using UnityEngine.AI;


public class Mover : MonoBehaviour
{
    public Transform Destination;

    // Use this for initialization
    void Start()
    {

        Destination = GameObject.FindGameObjectWithTag("destination").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!Attackers.attack)
        {
            GetComponent<NavMeshAgent>().enabled = true;
            GetComponent<NavMeshAgent>().SetDestination(Destination.position);
        }
        if (Attackers.attack)
        {
            GetComponent<NavMeshAgent>().enabled = false;
        }
    }
}
