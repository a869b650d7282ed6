/*
 * On start, turns this navmesh agent to face the assigned car, sends it walking to the car's
 * position and makes the car's Rigidbody kinematic so physics no longer moves it.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class maincharscript : MonoBehaviour
{

    public GameObject  maincamera, car;
	// Use this for initialization
	NavMeshAgent nav;
	void Start ()
	{
        nav = GetComponent<NavMeshAgent>();
        StartCoroutine(levelstartfunc());
	}

	void Awake()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

    IEnumerator levelstartfunc()
    {
        // The zero-second wait holds the rest until the coroutine resumes, after Start has
        // returned.
        yield return new WaitForSeconds(0f);
        gameObject.transform.LookAt(car.transform);
        nav.SetDestination(car.transform.position);
        car.GetComponent<Rigidbody>().isKinematic = true;
    }

}
