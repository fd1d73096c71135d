/*
 * Sounds are child objects found by exact name. PlaySound plays every child's AudioSource whose
 * name matches ID, while EnableSound and DisableSound switch those children on or off. An unknown
 * ID does nothing, and duplicate names all respond.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public void PlaySound(string ID){      
        for (int i = 0; i < transform.childCount; i++){

            // Every call re-randomizes this child's pitch between 0.5 and 1.5, whatever the ID is.
            if (transform.GetChild(i).name == "possession_Hit"){
                transform.GetChild(i).gameObject.GetComponent<AudioSource>().pitch = Random.RandomRange(0.5f, 1.5f);
            }

            if (transform.GetChild(i).name == ID){
                transform.GetChild(i).gameObject.GetComponent<AudioSource>().Play();
            }

        }

    }

    public void EnableSound(string ID){
        for (int i = 0; i < transform.childCount; i++){
            if (transform.GetChild(i).name == ID){
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    public void DisableSound(string ID){
        for (int i = 0; i < transform.childCount; i++){
            if (transform.GetChild(i).name == ID){
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }


}
