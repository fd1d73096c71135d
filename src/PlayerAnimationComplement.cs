/*
 * Public hooks: EndPossession sets the flag that GhostHandler clears at sequence end, and Back
 * restores movement.
 */
using UnityEngine;

public class PlayerAnimationComplement : MonoBehaviour
{

    
    public void EndPossession(){
        GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("Possession_End", true);
    }

    public void Back(){
        InputHandler.canMove = true;
    }

}
