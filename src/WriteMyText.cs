using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types a conversation line into a Text one letter per wait, then gives the OK button back.
/// </summary>
public class WriteMyText : MonoBehaviour
{
    public Button OkButton;

    public IEnumerator writetheText(Text textComp, string line, float wait)
    {
        textComp.text = "";
        foreach (char letter in line)
        {
            textComp.text += letter;
            yield return new WaitForSeconds(wait);
        }
        OkButton.interactable = true;
    }
}
