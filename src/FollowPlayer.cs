/*
 * Moves the object smoothly toward a "Player" tagged target and clamps it to a box. It also
 * jitters the position while a shake timer runs. The same component is used on the camera and on
 * the ghosts, and GhostHandler switches canFollow on each ghost.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {

    [Header("Follow Target")]
    public Vector3 velocity;
    public GameObject target;
    public float smoothTimeY;
    public float smoothTimeX;
    public bool useBounds;
    public Vector3 minCameraPos;
    public Vector3 maxCameraPos;

    [Space]
    [Header("Shake Camera")]
    public bool canFollow;
    public bool updateShake;
    [SerializeField] private float shakePower;
    [SerializeField] private float shakeDuration;
    private float shakeTimer;
    private float shakeAmount;

    private void Update(){      

        // The target is looked up before following, so the player is picked up as soon as it
        // exists.
        LookForPlayer();

        if (canFollow){
            Follow();
        }

        // Clamping runs after Follow, so the box wins over the target position.
        if (useBounds){
            Bounds();
        }

        // While updateShake stays set, the timer is reset every frame. The shake therefore lasts
        // as long as the flag plus shakeDuration afterwards.
        if(updateShake){
            ShakeCamera(shakePower, shakeDuration);
        }

        


    }

    private void FixedUpdate(){
        if (shakeTimer >= 0){
            // Example: shakeAmount 3 gives an offset of up to 2 units, which is then halved and
            // scaled by deltaTime.
            Vector2 shakeOffset = Random.insideUnitCircle * 2 * shakeAmount / 3;
            transform.position = new Vector3(transform.position.x + shakeOffset.x / 2 * Time.deltaTime, transform.position.y + shakeOffset.y / 2 * Time.deltaTime, transform.position.z);

            shakeTimer -= Time.deltaTime;
        }
    }



    void Follow(){

        // A destroyed or missing target compares as false, so following pauses until LookForPlayer
        // finds one again.
        if(target == false){
            return;
        }
        
        float posX = Mathf.SmoothDamp(transform.position.x, target.transform.position.x, ref velocity.x, smoothTimeX);
        float posY = Mathf.SmoothDamp(transform.position.y, target.transform.position.y, ref velocity.y, smoothTimeY);

        transform.position = new Vector3(posX, posY , transform.position.z);

    }

    void Bounds(){

        // Z is clamped too, so minCameraPos.z and maxCameraPos.z must contain the camera's depth.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, minCameraPos.x, maxCameraPos.x),
                                         Mathf.Clamp(transform.position.y, minCameraPos.y, maxCameraPos.y),
                                         Mathf.Clamp(transform.position.z, minCameraPos.z, maxCameraPos.z));

    }

    void LookForPlayer(){

        if (target){
            return;
        }

        target = GameObject.FindGameObjectWithTag("Player");

    }

    /// <summary>
    /// Public entry used by GhostScript on a wrong press. It overwrites any shake that is already
    /// running.
    /// </summary>
    public void ShakeCamera(float shakePower, float shakeDuration){
        shakeAmount = shakePower;
        shakeTimer = shakeDuration;
    }


    


}
