/*
 * Tracks a police enemy's health as the fill of an image, from full to empty, and handles its
 * death. On empty it stops the collider and navmesh agent, counts the kill in the cutscene manager
 * and plays the death animation. After 3.5 s it removes the enemy and its minimap marker. The kill
 * count decides level success, and on level 8 the third kill starts the ammo car.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using UnityEngine.UI;

public class policehealth : MonoBehaviour
{
    public Image PoliceHealthIm;
    Animator anim;
    public GameObject SuccesfulImage;
    public int killcount;
    public GameObject CutsceneManager;
    public bool shot = true;
    int maxvalue = 100;
    public AudioClip hitsound;
    AudioSource audiosource;
    int levelNo;
    public GameObject Ammocar;
    int SFX, move=3;
    bool canshow = true;

    // Use this for initialization
    void Start()
    {
        levelNo = PlayerPrefs.GetInt("levelNo", 1);
        anim = GetComponent<Animator>();
        // fillAmount is clamped to the 0 to 1 range, so 100 sets the bar to full.
        PoliceHealthIm.GetComponent<Image>().fillAmount = maxvalue;
        audiosource = GetComponent<AudioSource>();

        SFX = PlayerPrefs.GetInt("SFX", 1);

        if (SFX == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }

        else if (SFX == 2)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
	

	public IEnumerator PoliceDamage(float hamount)
	{
        PoliceHealthIm.GetComponent<Image>().fillAmount -= hamount;
        // The exact test works because the clamp turns any overshoot into 0: from 1, five hits of
        // 0.18 leave about 0.1 and the sixth lands on 0.
        if (PoliceHealthIm.GetComponent<Image>().fillAmount == 0)
        {
            print("here");
           // Turning off the collider stops further punches from reaching this enemy and running
           // the death path again.
           GetComponent<CapsuleCollider>().enabled = false;
           GetComponent<NavMeshAgent>().Stop();
           int kills = ++CutsceneManager.GetComponent<cutscenescript>().killCount;
           anim.SetTrigger("Death1");
           yield return new WaitForSeconds(3.5f);
           gameObject.SetActive(false);
           gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);

            // The level succeeds when this kill was the last of the enemy total held by the
            // cutscene manager; kills made during the delay don't count for this one.
            if (kills == CutsceneManager.GetComponent<cutscenescript>().NoEnemies)
            {
                SuccesfulImage.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
            }

            // move holds 3, so on level 8 the third police death starts the ammo car along its
            // spline and turns on its audio.
            if (levelNo == 8 && kills == move)
            {
                print("h");
                Ammocar.GetComponent<SWS.splineMove>().StartMove();
                Ammocar.GetComponent<AudioSource>().enabled = true;
            }

        }
    }

    IEnumerator waiting()
{
    yield return new WaitForSeconds(2);
}
}
