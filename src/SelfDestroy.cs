/*
 * Destroys this object, or its parent when destroyFather is set, once Destroy is called.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{
    [SerializeField] bool destroyFather;
    [SerializeField] GameObject gameobjectToDestroy;
    public void Destroy()
    {
        if(destroyFather == false) { Destroy(gameObject); }
        else { Destroy(transform.parent.gameObject); }
    }
}
