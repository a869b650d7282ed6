/*
 * Starts the player's power attack animation when PowerShoot is called with true, and does nothing
 * for false. The work runs in a coroutine that yields one zero-second wait after setting the
 * trigger.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class powerscript : MonoBehaviour
{
    public bool sh;
    public GameObject MainPlayer;
    GameObject powerball;

    public void PowerShoot(bool sh)
    {
        StartCoroutine(PShoots(sh));
    }

    IEnumerator PShoots(bool sh)
    {
        if (sh)
        {
            MainPlayer.GetComponent<Animator>().SetTrigger("PowerAttack");
            yield return new WaitForSeconds(0);
        }
    }
}
