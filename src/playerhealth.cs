/*
 * Holds the player's health on a slider that starts at 100, plays the hit sound and runs the
 * punch, which turns on the hand colliders for three seconds. Enemy bullets entering the player's
 * trigger cost 4 health through DamageP. Damage does the same with a 2 s death delay instead of
 * 3.5 s. When health reaches 0, the death animation plays, the player is hidden and the level fail
 * screen is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class playerhealth : MonoBehaviour
{
    public Slider Health;
    public GameObject Unsuccessful;
    public float fireRate = 0.25f, nextfire;
    public GameObject bullet;
    Rigidbody rb;
    bool shot = false;
    public float speed;
    public GameObject BStartPoint;
    public GameObject Lvl4Enemy;
    Animator anim;
    public GameObject Shootbutton;
    public GameObject Police;
    public bool sh;
    public GameObject Lvl6Enemy1, Lvl6Enemy2;
    public GameObject GameManager;
    public Image LeftAnalog, LeftAnalogBg;
    public GameObject[] PHands;
    public AudioClip shootsound;
    AudioSource audiosource;
    public AudioClip hitsound;
    public int SFX;
    bool canshow = true;
    

    void Start ()
    {
        Health.GetComponent<Slider>().value = 100;
        rb = bullet.GetComponent<Rigidbody>();

        anim = gameObject.GetComponent<Animator>();
        audiosource = GetComponent<AudioSource>();

        // Here a missing SFX key reads as 1, so sound is off until the setting has been saved.
        SFX = PlayerPrefs.GetInt("SFX", 1);

        print(SFX);

        if (SFX == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }

        else if (SFX == 2)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        }

    }



	
	public IEnumerator Damage(int amount)
	{
		// A player already dead is not killed again by later hits.
		if (Health.GetComponent<Slider>().value <= 0) yield break;
		// Example: at 6 health a hit of 4 leaves 2, and the next hit takes the value to 0 or
		// below, so the death path runs and the guard above stops later hits.
		Health.GetComponent<Slider>().value -= amount;
		if (Health.GetComponent<Slider>().value <= 0)
       {
            gameObject.GetComponent<Animator>().SetTrigger("DeathPl");
            yield return new WaitForSeconds(2f);
            gameObject.SetActive(false);
            // Deactivating the object stops its coroutines only at their next yield, so this call
            // still runs.
            Unsuccessful.GetComponent<LUnsuccesfulScript>().LevelFail();
        }
	}

    public IEnumerator DamageP(int amount)
    {
        if (Health.GetComponent<Slider>().value <= 0) yield break;
        Health.GetComponent<Slider>().value -= amount;
        if (Health.GetComponent<Slider>().value <= 0)
        {
            gameObject.GetComponent<Animator>().SetTrigger("DeathPl");
            yield return new WaitForSeconds(3.5f);
            gameObject.SetActive(false);
            Unsuccessful.GetComponent<LUnsuccesfulScript>().LevelFail();
        }
    }

    /// <summary>
    /// Turns the hand colliders back off three seconds after a punch; a second punch in that window
    /// starts another timer, and the first timer to end disables them.
    /// </summary>
    public IEnumerator waiting1()
    {
        yield return new WaitForSeconds(3);
        foreach (GameObject PH in PHands)
        {
            PH.GetComponent<CapsuleCollider>().enabled = false;
        }
    }


    public void punching()
    {
       

        gameObject.GetComponent<Animator>().SetTrigger("KickT");
        foreach (GameObject PH in PHands)
        {
            print("do");
            PH.GetComponent<CapsuleCollider>().enabled = true;
        }
        StartCoroutine(waiting1());
    }
     void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "bullet")
        {
            // Each bullet costs 4, so 25 hits from full health kill the player.
            StartCoroutine(DamageP(4));
            audiosource.PlayOneShot(hitsound, 0.7f);
        }
    }
}
