using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Enemy health shown as an Image fill from full to empty; an emptied enemy dies and is counted
/// like the police in policehealth.
/// </summary>
public class EnemHealth : MonoBehaviour
{
    public Image EnemHealthIm;
    public GameObject SuccesfulImage;
    public GameObject CutsceneManager;

    public IEnumerator EnemyDamage(float hamount)
    {
        EnemHealthIm.GetComponent<Image>().fillAmount -= hamount;
        // Five hits of 0.2 leave a float residue of about 3e-8 in the bar, which counts as empty.
        return Dies(EnemHealthIm.GetComponent<Image>().fillAmount < 0.001f);
    }

    /// <summary>
    /// The collider goes off first so the dying enemy is not hit again; the kill is counted and
    /// the level succeeds when this kill was the last of the cutscene manager's enemy total.
    /// </summary>
    protected IEnumerator Dies(bool empty)
    {
        if (empty)
        {
            GetComponent<Collider>().enabled = false;
            int kills = ++CutsceneManager.GetComponent<cutscenescript>().killCount;
            GetComponent<Animator>().SetTrigger("Death1");
            yield return new WaitForSeconds(3.5f);
            gameObject.SetActive(false);
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);

            if (kills == CutsceneManager.GetComponent<cutscenescript>().NoEnemies)
            {
                SuccesfulImage.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
            }
        }
    }
}
