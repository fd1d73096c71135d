/*
 * Each ghost reads the pressed face button every frame. Once Go has raised it, a press either wins
 * or fails. A press equal to globalGhostID plays a success sound, stores a TextID for that button
 * and fires the dialogue text animation. Any other face button plays a failure sound, flashes a
 * camera child for 0.1 s and shakes the player's parent camera. Either way the ghost lowers and
 * stops taking input.
 */
using UnityEngine;

public class GhostScript : MonoBehaviour
{

    private bool inputGetter;
    private string inputID;

    void Start(){
        // Disabled so the ghost stays still until Go turns the animator on.
        GetComponent<Animator>().enabled = false; 
    }

    void Update(){

        //Check the input to compare with player input

        if (InputHandler.A){ inputID = "A"; }
        else if(InputHandler.B){ inputID = "B"; }
        else if(InputHandler.X){ inputID = "X"; }
        else if(InputHandler.Y){ inputID = "Y"; }
        else{ inputID = "1"; }

        //Check in the input the player is pressing

        if (inputID == GhostHandler.globalGhostID && inputGetter){ 

            ButtonWin(); 

            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlaySound("possession_Up");

            // The TextID order is A, B, X, Y, which differs from the ghost list order.
            switch (inputID)
            {
     
                case "A":
                PlayerPrefs.SetInt("TextID", 0);
                break;
            
                case "B":
                PlayerPrefs.SetInt("TextID", 1);
                break;

                case "X":
                PlayerPrefs.SetInt("TextID", 2);
                break;

                case "Y":
                PlayerPrefs.SetInt("TextID", 3);
                break;

            }

            GameObject.FindGameObjectWithTag("DialogueTExt").GetComponent<Animator>().SetBool("Fire", true);

        }else if(
        
        (InputHandler.A && inputGetter) ||
        (InputHandler.B && inputGetter) ||
        (InputHandler.X && inputGetter) ||
        (InputHandler.Y && inputGetter)
        
        
        ){

            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlaySound("possession_Down");

            GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            // Shake power 5 lasting 5 seconds.
            GameObject.FindGameObjectWithTag("Player").transform.parent.gameObject.GetComponent<FollowPlayer>().ShakeCamera (5f, 5f);
            // Ending input here means one wrong press spends the ghost's chance.
            ButtonWin();
            Invoke("DisableBlink", 0.1f);
        }

    }

    public void Go(){

        inputGetter = true;
        GetComponent<Animator>().enabled = true; 
        GetComponent<Animator>().SetBool("Up", true);

    }

    public void Down(){

        inputGetter = false;
        GetComponent<Animator>().SetBool("Up", false);
        Invoke("ShutDownAnimator", 0.5f);

    }

    void ShutDownAnimator(){

        // Stops the animator once the lowering animation has had time to play.
        GetComponent<Animator>().enabled = false; 

    }

    void ButtonWin(){
        inputGetter = false;
        GetComponent<Animator>().SetBool("Up", false);

        Invoke("ShutDownAnimator", 1f);


    }

    void DisableBlink(){
        GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(0).GetChild(0).gameObject.SetActive(false);

    }
}
