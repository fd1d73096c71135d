/*
 * Each time the player trigger enters, this closes the door animation and shows the first child
 * object; the exit sound plays only on the first entry.
 */
using UnityEngine;

public class CloseDoor : MonoBehaviour
{

    private bool soundLock = true;

    private void OnTriggerEnter2D(Collider2D other) {
        
        if(other.tag == "PlayerTrigger"){


            if(soundLock){
                GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlaySound("outDoor");
            }

            GetComponent<Animator>().SetBool("Close", true);

            Debug.Log("FOOI");

            transform.GetChild(0).gameObject.SetActive(true);

            // Set after the first entry, so the sound never plays again.
            soundLock = false;

        }

    }



}
