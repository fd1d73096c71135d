/*
 * Relays a call to another object's EnemyAnimation, setting its Bite animator flag.
 */
using UnityEngine;

public class CallOtherAnimation : MonoBehaviour {

    [SerializeField]
    private GameObject other;

    public void Other()
    {
        other.GetComponent<EnemyAnimation>().Morde();
    }
}
