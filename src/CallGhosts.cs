/*
 * On the player trigger's first entry, this makes the ghosts follow and, half a second later,
 * starts the GhostHandler's random ghost sequence.
 */
using UnityEngine;

public class CallGhosts : MonoBehaviour
{

    bool call = true;


    private void OnTriggerEnter2D(Collider2D other) {
        
        if(other.tag == "PlayerTrigger" && call){

            

            GameObject.FindGameObjectWithTag("GhostHandler").GetComponent<GhostHandler>().Follow();
            Invoke("Possuir", 0.5f);
            // Cleared here, so any later entry does nothing.
            call = false;

        }

    }

    void Possuir(){

        GameObject.FindGameObjectWithTag("GhostHandler").GetComponent<GhostHandler>().Sort();

    }





}
