/*
 * Sets or clears the Bite flag on the Animator attached to this object.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour
{

    public void Morde()
    {
        GetComponent<Animator>().SetBool("Bite", true);
    }

    public void Back()
    {
        GetComponent<Animator>().SetBool("Bite", false);
    }

}
