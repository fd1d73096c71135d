/*
 * Polls input every frame to drive a PlayerScript: the horizontal axis feeds its movement, face
 * buttons are published as static flags, the right trigger switches running speed, animation and
 * sounds, and the vertical axis toggles a tagged platform. Axis and button names come from the
 * inspector and must match Input Manager entries.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour
{
    [SerializeField] private GameObject playerGo;
    [Space]
    [SerializeField] private string horizontalInput;
    [SerializeField] private string verticalInput;
    [SerializeField] private string leftTriggerInput;
    [SerializeField] private string rightTriggerInput;
    [Space]
    [SerializeField] private string trigger_A;
    [SerializeField] private string trigger_B;
    [SerializeField] private string trigger_X;
    [SerializeField] private string trigger_Y;
    PlayerScript player;
    /// <summary>
    /// Overwritten every frame with whether each button is held, so other scripts can read them
    /// without a reference to this component.
    /// </summary>
    public static bool A;
    public static bool B;
    public static bool X;
    public static bool Y;
    /// <summary>
    /// Shared by all instances; when false only horizontal movement is skipped, while buttons,
    /// running and platform checks still run.
    /// </summary>
    public static bool canMove = true;
    bool triggerLock=true;

    private void Start()
    {
        player = playerGo.GetComponent<PlayerScript>();
    }
    private void Update()
    {
        InputButtons();

    }

    private void InputButtons()
    {
        if(canMove == true) { player.Moviment(Input.GetAxis(horizontalInput)); }

        if (Input.GetButton(trigger_A) == true)
        {
            A = true;
        }
        else { A = false; }

        if (Input.GetButton(trigger_B))
        {
            B = true;
        }
        else { B = false; }

        if (Input.GetButton(trigger_X))
        {
            X = true;
        }
        else { X = false; }

        if (Input.GetButton(trigger_Y))
        {
            Y = true;
        }
        else { Y = false; }


        // Only a fully pressed trigger counts: a raw value of 1 gives speed 7, anything less falls
        // back to 3.
        if(Input.GetAxisRaw(rightTriggerInput) >=1)
        {
            player.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("Run", true);
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().DisableSound("walk");
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().EnableSound("run");
            player.playerSpeed = 7;
        }
        else
        {
            player.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("Run", false);
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().DisableSound("run");
            player.playerSpeed = 3;
        }   

   
// Tilting past 0.6 either way lets the first object tagged Plartform be passed; the upward test
// reads the raw axis, the downward one the smoothed axis.
if(Input.GetAxisRaw(verticalInput)>= 0.6f)
{
    GameObject.FindGameObjectWithTag("Plartform").GetComponent<PlatformThrough>().canPass = true;
}
 
else if(Input.GetAxis(verticalInput) <= -0.6f)
{
    GameObject.FindGameObjectWithTag("Plartform").GetComponent<PlatformThrough>().canPass = true;
}
else
{
 GameObject.FindGameObjectWithTag("Plartform").GetComponent<PlatformThrough>().canPass = false;   
}
    }
}
