/*
 * Runs the level select screen: at start it disables level buttons past the saved progress and
 * shows or hides the menu music object from the BGM pref. Picking a level stores its number under
 * levelNo, and then a progress bar fills before an interstitial and an async load of scene 2. The
 * back button fills the same bar and loads scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour {

    public GameObject  LoadingImage, LvlSSound;
    public Button[] Levels;
    AudioSource Mainsound;
    public Slider LoadSlide;
    
    int BGMV;

	// Use this for initialization
    void Start()
    {
        Lock();
        Mainsound = GetComponent<AudioSource>();

        BGMV = PlayerPrefs.GetInt("BGM", 2);
        

        if (BGMV == 1)
        {
            LvlSSound.SetActive(false);
        }

        else if (BGMV == 2)
        {
            LvlSSound.SetActive(true);
        }

    }

    void Lock()
    {
        // Buttons are indexed from 0 and NextLevel defaults to 1, so with nothing saved only
        // Levels[0] stays clickable; with NextLevel 3, indexes 0 to 2 stay open.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i >= PlayerPrefs.GetInt("NextLevel", 1))
            {
                Levels[i].interactable = false;
            }
           
        }
    }

	// Update is called once per frame
	void Update () 
    {

    }

    //level
    public void levelselect(int leveln)
    {
        ConsoliAds.Instance.HideBanner();
        // Saved so the gameplay scene knows which level to run; the completion scripts compare it
        // with NextLevel.
        PlayerPrefs.SetInt("levelNo", leveln);

        print(PlayerPrefs.GetInt("levelNo"));

        LoadingImage.SetActive(true);
        StartCoroutine("Wait_for_load");
    }

    IEnumerator Wait_for_load()
    {
        // Same stepping as the title loader: 0.02 every 0.05 s, restarting itself by name until
        // the slider reaches 1.
        if (LoadSlide.value < 1)
        {
            yield return new WaitForSeconds(0.05f);
            LoadSlide.value += 0.02F;
            StartCoroutine("Wait_for_load");
        }

        else
        {
            ConsoliAds.Instance.ShowInterstitial(2);
            yield return new WaitForSeconds(1f);
            Application.LoadLevelAsync(2);
        }
    }

    public void BackToMain()
    {
        LoadingImage.SetActive(true);
        StartCoroutine("Wait_for_loading1");
    }

    IEnumerator consoliads()
    {
        yield return new WaitForSeconds(0F);
        ConsoliAds.Instance.ShowInterstitial(0);
    }

    //main
    IEnumerator Wait_for_loading1()
    {
        if (LoadSlide.value < 1)
        {
            yield return new WaitForSeconds(0.05f);
            LoadSlide.value += 0.02f;
            StartCoroutine("Wait_for_loading1");
        }

        else
        {
            yield return new WaitForSeconds(1f);
            Application.LoadLevel(0);
        }
    }

   

}
