/*
 * Advances a conversation on each OK press: it types the next line of Convo into textobj through
 * WriteMyText, then disables its own button.
 */
using UnityEngine;
using UnityEngine.UI;

public class nextconvo2 : MonoBehaviour
{

	public GameObject textobj;

	/// <summary>
	/// Static, so the line position is shared by all instances and kept across scene loads; after
	/// three lines nothing more is typed.
	/// </summary>
	static int lineNo=0;
	public string[] Convo;

    

    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {

	    
	}
	public void OkPressed2()
	{ 
        print("In cutscnene3");
        if (lineNo == 3)
        {
        }
		else
		{
		StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[lineNo], 0.04F));
        lineNo++;
		}
		GetComponent<Button> ().interactable = false;

	}
}
