using UnityEngine;

public class PossesssionMachine : MonoBehaviour
{
    [SerializeField] bool isBody;
    [SerializeField] int numberToKoll;
    [SerializeField] private int possessionID;
    /// <summary>
    /// Keeps the dialogue choice from being written again after the first entry.
    /// </summary>
    bool localLocker = true; // Função para o ID ficar congelado depois de ser usado, 

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerTrigger")
        {
            // The kill number is written on every entry, unlike the dialogue ID below.
            if(isBody == true) { PlayerPrefs.SetInt("KillGhost", numberToKoll); } // Salva o número que será usado 

            if (localLocker == true)
            {
                PlayerPrefs.SetInt("DialogueID", possessionID); 
                // Sort runs after DialogueID is saved, so it sees the new value.
                GameObject.FindGameObjectWithTag("GhostHandler").GetComponent<GhostHandler>().Sort();
                localLocker = false;
            }
        }
    }
}
