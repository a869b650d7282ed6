/*
 * Walks a civilian navmesh agent around the waypoints in vari in the same loop as the car. Every
 * second a self-restarting coroutine checks for arrival within 1 unit, advances index with
 * wrap-around, and retargets and faces the new point. Start targets vari[0] at once, so the array
 * needs at least one entry.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;

public class navscript : MonoBehaviour {

    float distance;
    public GameObject[] vari;
    NavMeshAgent nav;
    Animator anim;
    int index;
	// Use this for initialization
	void Start () {
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();

        StartCoroutine(ChkCivilDistance());

        nav.SetDestination(vari[index].transform.position);

     
    }

    void Update1()
    {
        if (index > vari.Length)
        {
            index = 0;
        }
        distance = Vector3.Distance(this.gameObject.transform.position, vari[index].transform.position);
        Debug.Log("" + distance);
        print(vari[index].name);

        if (distance < 2)
        {
            nav.SetDestination(vari[index + 1].transform.position);
        }

        else
        {
            nav.SetDestination(vari[index].transform.position);
        }
    }

	IEnumerator ChkCivilDistance()
	{
        // The coroutine starts a new copy of itself at the end, so one chain of checks runs for
        // each object from Start on.
        yield return new WaitForSeconds(1);
        if (Vector3.Distance(gameObject.transform.position, vari[index].transform.position) < 1)
        {
            index++;
            if (index >= vari.Length)
            {
                index = 0;
            }

            nav.SetDestination(vari[index].transform.position);
            gameObject.transform.LookAt(vari[index].transform);
        }

        StartCoroutine(ChkCivilDistance());
    }
}
