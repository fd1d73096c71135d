/*
 * When canPass is set, the platform's BoxCollider2D is turned off while the player trigger is
 * inside and turned back on when it leaves.
 */
using UnityEngine;

public class PlatformThrough : MonoBehaviour
{

    public bool canPass;


    void Update(){



    }

    private void OnTriggerEnter2D(Collider2D collision) {

        // With canPass false both callbacks do nothing, and the collider keeps its state.
        if(canPass)
        if(collision.tag == "PlayerTrigger"){
                
            GetComponent<BoxCollider2D>().enabled = false;

        }
        
    }

    private void OnTriggerExit2D(Collider2D collision) {

        if(canPass)
        if(collision.tag == "PlayerTrigger"){
            GetComponent<BoxCollider2D>().enabled = true;
        }

    }

}
