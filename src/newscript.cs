using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; it has no effect beyond being attached.
/// </summary>
public class newscript : MonoBehaviour {


	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
