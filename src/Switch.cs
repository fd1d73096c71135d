/*
 * Starts off with the off and shadow objects shown. Each player trigger entry switches it on,
 * hides off and shadow, and plays the switcher sound again.
 */
using UnityEngine;

public class Switch : MonoBehaviour
{

    [SerializeField] GameObject on, off, shadow;


    void Start(){

        Off();
        
    }


    public void On(){

        on.SetActive(true);
        off.SetActive(false);
        shadow.SetActive(false);
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlaySound("switcher");


    }

    public void Off(){

        on.SetActive(false);
        off.SetActive(true);
        shadow.SetActive(true);


    }
    

    private void OnTriggerEnter2D(Collider2D collision) {
        
        if(collision.tag == "PlayerTrigger"){
            On();
        }

    }

}
