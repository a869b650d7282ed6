using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads scene 1 directly, with no loading bar.
/// </summary>
public class startgame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void levelsel()
    {
        Application.LoadLevel(1);
    }
}
