using UnityEngine;
using UnityEngine.UI;

public class TextSelection : MonoBehaviour
{
    /// <summary>
    /// Shows the line at dialoguePool[DialogueID].dialogue[TextID]. For example, IDs 0 and 2 give
    /// the third line of the first pool.
    /// </summary>
    public void ChooseText(){

        GetComponent<Text>().text = GameObject.FindGameObjectWithTag("Dialogue").GetComponent<DialoguePool>().dialoguePool[PlayerPrefs.GetInt("DialogueID")].dialogue[PlayerPrefs.GetInt("TextID")];

    }

    public void EndAnimation(){
        GetComponent<Animator>().SetBool("Fire", false);
        // A single space rather than empty text.
        GetComponent<Text>().text = " ";
    }

}
