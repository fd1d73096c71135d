/*
 * Runs the ghost possession sequence. At start it clears KillGhost, stops the ghosts following and
 * registers them in the fixed order A, B, Y, X. Sort builds a random order of the four indexes and
 * passes it to AnimateList. AnimateList locks movement, zooms and shakes the camera and vibrates
 * the pad. Every two seconds it raises one ghost and publishes in globalGhostID the letter
 * GhostScript expects the player to press, then restores everything at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;

public class GhostHandler : MonoBehaviour
{
    [SerializeField] GameObject ghost_A;
    [SerializeField] GameObject ghost_B;
    [SerializeField] GameObject ghost_Y;
    [SerializeField] GameObject ghost_X;
    /// <summary>
    /// Letter the player must press now. "0" means no ghost is up, and it never matches
    /// GhostScript's no-press value of "1".
    /// </summary>
    public static string globalGhostID;

    [HideInInspector] public List<string> Itens = new List<string>();
    /// <summary>
    /// Index 0 is A, 1 is B, 2 is Y and 3 is X; AnimateList relies on this order.
    /// </summary>
    [HideInInspector] public List<GameObject> ghostList = new List<GameObject>();

    void Start(){

        PlayerPrefs.SetInt("KillGhost", 0);

        UnFollow();

        globalGhostID = "0";
       
        ghostList.Add(ghost_A);
        ghostList.Add(ghost_B);
        ghostList.Add(ghost_Y);
        ghostList.Add(ghost_X);

    }

    private void Update() {


        // Each KillGhost value from 1 to 4 destroys one matching ghost: 1 for X, 2 for Y, 3 for B
        // and 4 for A.
        if (PlayerPrefs.GetInt("KillGhost") == 1){ Destroy(ghost_X); }
        if (PlayerPrefs.GetInt("KillGhost") == 2){ Destroy(ghost_Y); }
        if (PlayerPrefs.GetInt("KillGhost") == 3){ Destroy(ghost_B); }
        if (PlayerPrefs.GetInt("KillGhost") == 4){ Destroy(ghost_A); }




    }

    public void Follow(){

        ghost_A.GetComponent<FollowPlayer>().canFollow = true;
        ghost_B.GetComponent<FollowPlayer>().canFollow = true;
        ghost_X.GetComponent<FollowPlayer>().canFollow = true;
        ghost_Y.GetComponent<FollowPlayer>().canFollow = true;

    }

    public void UnFollow(){

        ghost_A.GetComponent<FollowPlayer>().canFollow = false;
        ghost_B.GetComponent<FollowPlayer>().canFollow = false;
        ghost_X.GetComponent<FollowPlayer>().canFollow = false;
        ghost_Y.GetComponent<FollowPlayer>().canFollow = false;

    }

    /// <summary>
    /// Builds a random order of "0" to "3" by drawing one item and rebuilding the list without it,
    /// three times; the last remaining item fills the fourth slot.
    /// </summary>
    public void Sort(){

        Itens.Clear();
     
        //Add all possibility inside the list
     
        for (int i = 0; i < 4; i++){
     
            Itens.Add(i.ToString());
     
        }
     
        //Sorting the first position and make the list again
     
        int rnd1 = Random.RandomRange(0, Itens.Count);
     
        var containerListA = new List<string>();
     
        for (int i = 0; i < Itens.Count; i++){
     
            // Removal compares by value, so it works only because every item is unique.
            if(Itens[i] != Itens[rnd1]){containerListA.Add(Itens[i]);}
     
        }
     
        //Sorting the second position and make the list again
     
        int rnd2 = Random.RandomRange(0, containerListA.Count);
     
        var containerListB = new List<string>();
     
        for (int i = 0; i < containerListA.Count; i++){
     
            if(containerListA[i] != containerListA[rnd2]){containerListB.Add(containerListA[i]);}
     
        }
     
        //Sorting the third position and make the list again
     
        int rnd3 = Random.RandomRange(0, containerListB.Count);
     
        var containerListC = new List<string>();
     
        for (int i = 0; i < containerListB.Count; i++){
     
            if(containerListB[i] != containerListB[rnd3]){containerListC.Add(containerListB[i]);}
     
        }
     
        //Add all into a list simultaneously to animation show what is the sorting list order
     
        var endList = new List<string>();
     
        // Example: rnd1 2 leaves [0,1,3], rnd2 0 leaves [1,3] and rnd3 1 leaves [1], which gives
        // [2,0,3,1].
        endList.Add(Itens[rnd1]);
        endList.Add(containerListA[rnd2]);
        endList.Add(containerListB[rnd3]);
        endList.Add(containerListC[0]);
     
        //Send the list to animation function




        StartCoroutine(AnimateList(endList));
    }

    IEnumerator AnimateList(List<string> EndList){

        // Movement stays locked for the whole sequence: four 2-second waits plus a final one, 10
        // seconds in all.
        InputHandler.canMove = false;

        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetBool("Zoom", true);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<FollowPlayer>().updateShake = true;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("Possession", true);
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlaySound("possession");
        

        //Start game pad vibration

        GamePad.SetVibration(PlayerIndex.One, 0.5f, 0.5f);

        for (int i = 0; i < EndList.Count; i++){
     
            // The wait comes before each ghost, so the first ghost rises 2 seconds in.
            yield return new WaitForSeconds(2f);
     
            switch (EndList[i]){
     
                case "0":
                // A destroyed ghost is skipped, but its letter is still published below.
                if (ghostList[0] == null){ }else{ ghostList[0].GetComponent<GhostScript>().Go(); }
                // The letter stays in place until the next ghost replaces it or the reset after
                // the loop.
                globalGhostID = "A"; 
                break;
     
                case "1":
                if (ghostList[1] == null){ }else{ ghostList[1].GetComponent<GhostScript>().Go(); }
                globalGhostID = "B"; 
                break;
     
                case "2":
                if (ghostList[2] == null){ }else{ ghostList[2].GetComponent<GhostScript>().Go(); }
                globalGhostID = "Y"; 
                break;
     
                case "3":
                if (ghostList[3] == null){ }else{ ghostList[3].GetComponent<GhostScript>().Go(); }
                globalGhostID = "X"; 
                break;
            }
     
        }

        yield return new WaitForSeconds(2f);

        // Clears the flag that PlayerAnimationComplement.EndPossession sets.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("Possession_End", false);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetBool("Zoom", false);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<FollowPlayer>().updateShake = false;

        GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("Possession", false);

        //Stop gamepad vibration
        GamePad.SetVibration(PlayerIndex.One, 0f, 0f);

        // Resetting to "0" means no input matches until the next sequence.
        globalGhostID = "0";

        InputHandler.canMove = true;

      
    }

    /// <summary>
    /// Stops the rumble so it does not keep running after the game exits.
    /// </summary>
    private void OnApplicationQuit() {

        GamePad.SetVibration(PlayerIndex.One, 0f, 0f);

    }

}
