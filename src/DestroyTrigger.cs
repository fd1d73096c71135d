/*
 * Removes this object the first time the player trigger touches it.
 */
using UnityEngine;

public class DestroyTrigger : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.tag == "PlayerTrigger"){
            Destroy(this.gameObject);
        }

    }

}
