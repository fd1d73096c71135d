/*
 * Holds dialogue lines indexed first by pool entry and then by line, which TextSelection reads
 * using stored IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialoguePool : MonoBehaviour
{

    public TextHandler[] dialoguePool;



}


[System.Serializable]
public class TextHandler{
    public List<string> dialogue = new List<string>();
}
