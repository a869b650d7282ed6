/*
 * Marks the bomb plant spot: when MainChar enters, the spot's collider, mesh and minimap marker go
 * away and the plant animation plays. Three seconds later the spot hides, and the bomb and
 * Lvl8EndPoint appear.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class plantingscript : MonoBehaviour {

    public GameObject  MainChar, Lvl8EndPoint, bomb;
  
	// Use this for initialization
	void Start () 
	{

    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "MainChar")
        {
            // Turning off the collider first stops a second entry from starting the sequence
            // again.
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            MainChar.GetComponent<Animator>().SetTrigger("plant");
            StartCoroutine(waiting());
        }
    }
    public IEnumerator waiting()
    {
        yield return new WaitForSeconds(3);
        this.gameObject.SetActive(false);
        bomb.SetActive(true);
        Lvl8EndPoint.SetActive(true);
    }
}
