/*
 * Swaps between two visuals: asset[0] shows the open door and asset[1] the closed one. The door
 * starts closed and opens when the player trigger enters.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{

    /// <summary>
    /// Needs at least two entries: index 0 for open and index 1 for closed.
    /// </summary>
    [SerializeField] GameObject[] asset;

    bool isOpened = false;

    void Start(){

        Close();

    }


    public void Open(){

        // The sound plays only on a change from closed to open, so repeated entries stay silent.
        if(!isOpened){
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlaySound("doorOpen");
        }

        asset[0].SetActive(true);
        asset[1].SetActive(false);
        isOpened = true;

    }

    public void Close(){

        asset[0].SetActive(false);
        asset[1].SetActive(true);
        isOpened = false;

    }
    

    private void OnTriggerEnter2D(Collider2D collision) {
        
        if(collision.tag == "PlayerTrigger"){
            Open();
        }

    }

}
