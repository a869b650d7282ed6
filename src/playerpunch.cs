/*
 * Sits on a hand collider and deals punch damage by tag. En enemies lose 0.2 through EnemHealth,
 * En1 police lose 0.18 of their health bar and Tank objects take 16. Each hit is started as a
 * coroutine on the target's health script.
 */
using UnityEngine;

public class playerpunch : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider obj)
	{
		if (obj.tag == "En") {
            Debug.Log("pehlaaa " + obj.gameObject.name);

            obj.gameObject.GetComponent<Animator>().SetTrigger("HitT");
            obj.gameObject.GetComponent<EnemHealth>().StartCoroutine(obj.GetComponent<EnemHealth>().EnemyDamage(0.2f));


        }

        if (obj.tag == "En1")
        {
            Debug.Log("dusraaaaa " + obj.gameObject.name);
            obj.gameObject.GetComponent<Animator>().SetTrigger("HitToBody");
            // Started on the target's own component, so the damage coroutine runs on the target
            // rather than the hand; 0.18 off a full bar means six punches to empty it.
            obj.gameObject.GetComponent<policehealth>().StartCoroutine(obj.GetComponent<policehealth>().PoliceDamage(0.18f));
        }

        if (obj.tag == "Tank") 
		{
			obj.GetComponent<Tank_Health>().StartCoroutine (obj.GetComponent<Tank_Health>().TankDamage (16));
		}

	}
}
