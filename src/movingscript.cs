/*
 * Each frame re-aims this navmesh agent at the destcube's current position, so it follows the cube
 * if the cube moves, and records the straight-line distance to it.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class movingscript : MonoBehaviour {

    NavMeshAgent nav;
    float distance;
    public GameObject destcube;
	// Use this for initialization
	void Start () {
        nav = GetComponent<NavMeshAgent>();
    }
	
	// Update is called once per frame
	void Update () {
        nav.SetDestination(destcube.transform.position);
        distance = Vector3.Distance(this.gameObject.transform.position, destcube.transform.position);
    }

	IEnumerator CarMoving(){
		if (distance == nav.stoppingDistance) {
			yield return new WaitForSeconds (7);
		}
	}

}
