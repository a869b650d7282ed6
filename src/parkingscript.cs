/*
 * Acts as a parking zone that times how long something stays in its trigger. Once that time passes
 * 4 s with a Vehicle-tagged collider, it freezes the car and hides the zone and driving buttons.
 * It also shows the completion image, advances saved progress and pauses the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class parkingscript : MonoBehaviour {
    public GameObject  car, Gangster;
    public float timeStay;
    public GameObject im, accelarate, reverse, steerleft, steerright;
    public float fill;
    bool canshow = true;


    // Use this for initialization
    void Start () 
    {

 
    }
	
	// Update is called once per frame
	void Update () {

      
        
        }
	

    IEnumerator OnTriggerStay(Collider obj)
    {

        // timeStay is reset on exit, so only one continuous stay counts.
        timeStay +=Time.deltaTime;
        
        fill = 0.002f;

        // Time adds up for any collider in the zone, but only a Vehicle passes the check; with the
        // default 0.02 s physics step that is about 200 stay calls from one collider, and several
        // colliders inside reach 4 s sooner.
        if (timeStay > 4)
        {
            if (obj.CompareTag("Vehicle"))
            {
                car.GetComponent<Rigidbody>().isKinematic = true;
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                this.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                accelarate.SetActive(false);
                reverse.SetActive(false);
                steerleft.SetActive(false);
                steerright.SetActive(false);
                im.SetActive(true);

                print(PlayerPrefs.GetInt("levelNo") + "  --  " + PlayerPrefs.GetInt("NextLevel"));

                if (PlayerPrefs.GetInt("levelNo") != 10)
                {
                    // Progress only moves forward, and finishing level 10 never raises it.
                    if (PlayerPrefs.GetInt("levelNo") >= PlayerPrefs.GetInt("NextLevel"))
                    {
                        PlayerPrefs.SetInt("NextLevel",(PlayerPrefs.GetInt("levelNo") + 1));
                    }

                }
                // The flag limits the interstitial to one showing per instance.
                if (canshow)
                {
                    ConsoliAds.Instance.ShowInterstitial(4);
                    canshow = false;
                }
                // A time scale of 0 pauses physics, which also stops further stay calls.
                Time.timeScale = 0;
                yield return new WaitForSeconds(0);
            }
        }
    }

    void OnTriggerExit(Collider obj)
    {
        timeStay = 0;
    }
}
