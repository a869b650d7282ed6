using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Counts down from 10 seconds and shows the remaining time, stopping at 0.
/// </summary>
public class tiimescript : MonoBehaviour
{
    public Text text;
	public int count;
    float timeleft = 10;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (timeleft <= 0)
            {
            // The countdown has ended on 0 and stops updating.
            timeleft = 0;
            return;
        }
        timeleft = Mathf.Max(timeleft - Time.deltaTime, 0);
        text.text = "" + timeleft;
    }
}
