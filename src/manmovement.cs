using UnityEngine;

/// <summary>
/// Empty behaviour; it has no effect beyond being attached.
/// </summary>
public class manmovement : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void movingcar()
	{

	}
}
