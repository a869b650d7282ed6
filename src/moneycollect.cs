/*
 * Acts as the money pickup that ends a level: when the object tagged MainChar touches it, it hides
 * the characters, minimap and joystick images, shows the level complete image and advances saved
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class moneycollect : MonoBehaviour {

	
    public GameObject  RichManChar, Lvl2MainChar, Lvl2MainCharCam;
    public GameObject LvlCompleteImage, Minimap;
    public Image LeftAnalog, LeftAnalogBg;

    private bool canshow = true;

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
            RichManChar.SetActive(false);
            // Destroy takes effect at the end of the frame, so the rest of this handler still
            // runs.
            Destroy(this.gameObject);
            RichManChar.SetActive(false);
            Lvl2MainChar.SetActive(false);
            this.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Minimap.SetActive(false);
            LeftAnalog.enabled = false;
            LeftAnalogBg.enabled = false;
            LvlCompleteImage.SetActive(true);

            print(PlayerPrefs.GetInt("levelNo") + "  --  " + PlayerPrefs.GetInt("NextLevel"));

            if (PlayerPrefs.GetInt("levelNo") != 10)
            {
                // Progress only moves forward: replaying an earlier level leaves NextLevel alone,
                // while finishing level 3 with NextLevel 3 sets it to 4. Level 10 never raises it.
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

        }

    }
}
