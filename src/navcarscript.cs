/*
 * Drives the car's navmesh agent around the waypoints in vari in a loop. A self-restarting
 * coroutine checks once a second. When the car is within 1 unit of the current waypoint, it moves
 * on to the next one, wrapping to the first after the last, and turns to face it.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;

public class navcarscript : MonoBehaviour {

    float distance;
    public GameObject[] vari;
    NavMeshAgent nav;
    Animator anim;
    int index;
	// Use this for initialization
	void Start () {
        nav = GetComponent<NavMeshAgent>();
        StartCoroutine(ChkCarDistance());
        nav.SetDestination(vari[index].transform.position);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator ChkCarDistance()
    {
        yield return new WaitForSeconds(1);
        // With three waypoints index goes 0, 1, 2, 0; being under 1 unit only counts at the
        // one-second checks.
        if (Vector3.Distance(gameObject.transform.position, vari[index].transform.position)< 1)
        {
            index++;
            if (index >= vari.Length)
            {
                index = 0;
            }

            nav.SetDestination(vari[index].transform.position);
            gameObject.transform.LookAt(vari[index].transform);
        }

        StartCoroutine(ChkCarDistance());

    }
}
