/*
 * Lets the player kill the rich character: while MainChar stays in this trigger the kill button is
 * clickable. Killed runs a six-second sequence that plays both animations and the kill sound.
 * After that it removes the victim's minimap marker, shows the dollar pickup with its marker on,
 * and hides the kill button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class richkill : MonoBehaviour
{
    public GameObject KillButton;
    public Image killB;
    public GameObject RichPerson;
    public GameObject Lvl2MainChar;
    public GameObject Dollar;
    public AudioClip killRich;
    AudioSource audiosource;
    int SFX;

    // Use this for initialization
    void Start()
    {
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

    void OnTriggerStay(Collider obj)
    {
        if (obj.tag == "MainChar")
        {
            KillButton.GetComponent<Button>().interactable = true;
        }


    }

    void OnTriggerExit(Collider obj)
    {
        // Any collider leaving turns the button off, not only MainChar.
        KillButton.GetComponent<Button>().interactable = false;
    }

    public void Killed()
    {
        StartCoroutine("killRichPerson");
    }

    IEnumerator killRichPerson()
    {
        killB.GetComponent<Image>().enabled = false;
        // Disabling the victim's collider keeps it from causing more trigger calls during the
        // kill.
        RichPerson.GetComponent<CapsuleCollider>().enabled = false;
        RichPerson.GetComponent<Animator>().SetBool("Takevic", true);
        // Root motion is off during the kill animation so the animation doesn't move the
        // character, and it is turned on again after the six-second wait.
        Lvl2MainChar.GetComponent<Animator>().applyRootMotion = false;
        audiosource.PlayOneShot(killRich, 0.7f);
        Lvl2MainChar.GetComponent<Animator>().SetTrigger("killvic2");
        yield return new WaitForSeconds(6);
        RichPerson.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        Dollar.GetComponent<bl_MiniMapItem>().enabled = true;
        Dollar.SetActive(true);
        Lvl2MainChar.GetComponent<Animator>().applyRootMotion = true;
        KillButton.SetActive(false);

    }
}
