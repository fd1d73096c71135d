/*
 * Drives player walking from a horizontal input value and resets the dialogue IDs at start.
 * Moviment switches the walk animation and sound on past a small dead zone, and switches them off
 * only after idle time builds up in Timer. It moves the player only past a larger threshold and
 * flips the sprite to face the input direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;

public class PlayerScript : MonoBehaviour
{
    public float playerSpeed;

    [SerializeField] GameObject playerGO;

    public static float playerStaticSpeed;

    public static Rigidbody2D playerRb;

    private float timer;

    private void Start() {

        // Both IDs start at 0; TextSelection reads them to choose the line.
        PlayerPrefs.SetInt("DialogueID", 0);
        PlayerPrefs.SetInt("TextID", 0);

    }

    void Update(){

    }

    public void Moviment(float horizontalValue){

        if(horizontalValue > 0.1f || horizontalValue < -0.1f) {
            playerGO.GetComponent<Animator>().SetBool("Walk", true);
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().EnableSound("walk");
        }else{

            // Idle frames add to the timer until 0.3 seconds, then walking stops. Walking frames
            // neither add to nor reset it.
            Timer(0.3f);

        }

        // Values between 0.1 and 0.3 play the walk animation without moving. Example: 0.5 input
        // with speed 4 at 0.02 s per frame moves 0.04 units.
        if(horizontalValue > 0.3f || horizontalValue < -0.3f) {transform.position = new Vector2(transform.position.x + horizontalValue * Time.deltaTime * playerSpeed, transform.position.y);}

        if(horizontalValue > 0.1f){
         
         // Positive input faces y 180 and negative faces y 0, while x and z rotation are kept.
         playerGO.transform.rotation = Quaternion.Euler(playerGO.transform.rotation.eulerAngles.x, 180, playerGO.transform.rotation.eulerAngles.z);
         
        }else
        if(horizontalValue < -0.1f){
         
         playerGO.transform.rotation = Quaternion.Euler(playerGO.transform.rotation.eulerAngles.x, 0, playerGO.transform.rotation.eulerAngles.z);
         
        }


    }

    /// <summary>
    /// Full vibration for half a second, then off.
    /// </summary>
    IEnumerator Vibrate(){

        GamePad.SetVibration(PlayerIndex.One, 1f, 1f);

        yield return new WaitForSeconds(0.5f);

        GamePad.SetVibration(PlayerIndex.One, 0f, 0f);

    }

    void Timer(float limit){

        timer += Time.deltaTime;

        if(timer >= limit){
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().DisableSound("walk");
            playerGO.GetComponent<Animator>().SetBool("Walk", false);
            timer = 0;
        }

    }
}
