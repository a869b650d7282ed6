/*
 * Moves this object toward target at speed units per second, one frame's step at a time. Update
 * starts a new coroutine each frame. Each coroutine takes its step at once and then only waits six
 * seconds, so the wait doesn't slow the movement.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;

public class richmove : MonoBehaviour {

    public Transform target;
    public Transform target1;
    public float speed;
    NavMeshAgent nav;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update ()
    {
        StartCoroutine(movement());
	}

    IEnumerator movement()
    {
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        yield return new WaitForSeconds(6);
    }
}
