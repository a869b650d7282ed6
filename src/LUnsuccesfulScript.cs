using UnityEngine;

/// <summary>
/// Sits on a level result image: shows it when the level is failed or completed; completing also
/// unlocks the next level and shows an ad once.
/// </summary>
public class LUnsuccesfulScript : MonoBehaviour
{
    private bool canshow = true;

    public void LevelFail()
    {
        gameObject.SetActive(true);
    }

    public void LeveLSuccesful()
    {
        gameObject.SetActive(true);

        // Same rule as moneycollect: level 10 unlocks nothing further and NextLevel only grows.
        if (PlayerPrefs.GetInt("levelNo") != 10)
        {
            if (PlayerPrefs.GetInt("levelNo") >= PlayerPrefs.GetInt("NextLevel"))
            {
                PlayerPrefs.SetInt("NextLevel", (PlayerPrefs.GetInt("levelNo") + 1));
            }
        }

        if (canshow)
        {
            ConsoliAds.Instance.ShowInterstitial(4);
            canshow = false;
        }
    }
}
