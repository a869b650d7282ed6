/*
 * Runs a chase that begins on trigger contact. A collider tagged "MainChar" becomes Target,
 * Lvl9end is activated and caught is set. From then on, each frame Alis's NavMeshAgent heads for
 * Target and its "EnemyMove" animator flag is set, until it is within stopping distance, where it
 * halts and the flag is cleared.
 */
using UnityEngine;
using UnityEngine.AI;

public class MayorScript : MonoBehaviour {

    NavMeshAgent nav;
    Animator anim;
    float distance;
    bool caught;

    public GameObject Target;
    public Transform Lvl3MainChar;
    public GameObject Alis;
    public int levelNo;
    public GameObject Lvl9end;

    // Use this for initialization
    void Start () {
        // The agent is fetched from Alis rather than from this object, so Alis must carry a
        // NavMeshAgent.
        nav = Alis.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update () {
        if(caught) // chase player
        {
            distance = Vector3.Distance(Alis.transform.position, Target.transform.position);

            Alis.transform.LookAt(Lvl3MainChar);
            // Alis halts while within its agent stopping distance of the player.
            if (distance <= nav.stoppingDistance)
            {
                Alis.GetComponent<Animator>().SetBool("EnemyMove", false);

                nav.Stop();
            }
            else
            {
                // Resume undoes an earlier Stop, letting Alis move again once the player leaves
                // stopping distance.
                nav.Resume();
                Alis.GetComponent<Animator>().SetBool("EnemyMove", true);

                nav.SetDestination(Target.transform.position);
            }
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        if(obj.tag == "MainChar")
        {
            // No shown code sets caught back to false, so once caught the chase keeps running.
            Target = obj.gameObject;
            Lvl9end.SetActive(true);
            caught = true;
        }
    }
}
