/*
 * Runs the title screen: it shows three on/off settings from PlayerPrefs, lets buttons flip and
 * save them, and fills a progress bar before loading scene 1. Each setting is stored as 1 for off
 * and 2 for on. Start turns the stored int into the matching bool and sets the indicator image,
 * and the background music object for BGM. Each toggle method flips that bool and writes the int
 * back, so the bool and the pref stay in step. Settings and oksettingbutton only show and hide the
 * settings panel, and More and RateUs open store pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class main : MonoBehaviour
{
    public GameObject  LoadingImage, panel1, SoundMain;
    AudioSource Mainsound;
    public Image BGMIM, SFXIM, HGIM;
    public Slider LoadSlide;
    /// <summary>
    /// Stored pref values for the three settings: 1 means off and 2 means on, and a missing key
    /// reads as 2.
    /// </summary>
    int BGMV, SFX, HG;
    /// <summary>
    /// In-memory on/off state that the toggle methods flip; Start sets it from the prefs so the
    /// first press goes the right way.
    /// </summary>
    bool BGMB = true, SFXB = true, HGB = true;
    
    void Start()
    {
        BGMV = PlayerPrefs.GetInt ("BGM", 2);
        // Any stored value except 1 counts as on, but a value other than 1 or 2 matches neither
        // branch below and leaves the objects as they were set in the scene.
        BGMB = BGMV != 1;
        
        print (BGMV + "   Value");
        if (BGMV == 1) 
        {
            SoundMain.SetActive (false);
            BGMIM.GetComponent<Image>().enabled = false;
        }

        else if (BGMV == 2)
        {
            SoundMain.SetActive (true);
            BGMIM.GetComponent<Image>().enabled = true;
        }

        SFX = PlayerPrefs.GetInt ("SFX", 2);
        SFXB = SFX != 1;
      
        if (SFX == 1) 
        {
            SFXIM.GetComponent<Image>().enabled = false;
        
        }

        else if (SFX == 2) 
        {
            SFXIM.GetComponent<Image>().enabled = true;
        
        }

        HG = PlayerPrefs.GetInt ("HG", 2);
        HGB = HG != 1;

        if (HG == 1) 
        {

            HGIM.GetComponent<Image>().enabled = false;

        }

        else if (HG == 2) 
        {

            HGIM.GetComponent<Image>().enabled = true;

        }
    }

    //start
     public void Play()
    {
        LoadingImage.SetActive(true);
        // Started by name so the coroutine can restart itself the same way on each step.
        StartCoroutine("Wait_for_loading");
    }

    IEnumerator Wait_for_loading()
    {
        // Each pass waits 0.05 s, adds 0.02 and starts a fresh run of itself; from an empty slider
        // that is about 50 steps, roughly 2.5 s, before the else branch runs once.
        if (LoadSlide.value < 1)
        {
            yield return new WaitForSeconds(0.05f);
            LoadSlide.value += 0.02f;
            StartCoroutine("Wait_for_loading");
        }
        else
        {
            // Once the bar is full, shows the interstitial, waits one second and loads the scene
            // with build index 1.
            ConsoliAds.Instance.ShowInterstitial(1);
            yield return new WaitForSeconds(1f);
            Application.LoadLevel(1);
        }
    }

    //setting
    public void Settings(){
        panel1.SetActive (true);
    }

    public void oksettingbutton()
    {
        panel1.SetActive (false);
    }

    public void BGMtogglevalue()
    {

        // Off writes 1 and on writes 2, the same encoding Start reads, so the choice is kept for
        // the next start.
        if (BGMB == true) 
        {
            BGMB = false;
            PlayerPrefs.SetInt("BGM",1);
            SoundMain.SetActive (false);
            BGMIM.GetComponent<Image>().enabled = false;

        }


        else if (BGMB == false) 
        {
            BGMB = true;
            PlayerPrefs.SetInt("BGM",2);
            SoundMain.SetActive (true);
            BGMIM.GetComponent<Image>().enabled = true;
        }

    }

    public void SFXtogglevalue()
    {

        if (SFXB == true) 
        {
            SFXB = false;
            PlayerPrefs.SetInt("SFX",1);
            SFXIM.GetComponent<Image>().enabled = false;

        }

        else if (SFXB == false) 
        {
            SFXB = true;
            PlayerPrefs.SetInt("SFX",2);
            SFXIM.GetComponent<Image>().enabled = true;
        }

    }

    public void HGtogglevalue()
    {

        if (HGB == true) 
        {
            HGB = false;
            PlayerPrefs.SetInt("HG",1);
            HGIM.GetComponent<Image>().enabled = false;

        }

        else if (HGB == false) 
        {
            HGB = true;
            PlayerPrefs.SetInt("HG",2);
            HGIM.GetComponent<Image>().enabled = true;
        }
    }

 //mainscene

    //moregames
     public void More(){
        Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
    }

 //rate us
    public void RateUs(){
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
    }
}
