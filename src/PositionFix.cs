/*
 * Snaps this object's world position to another object's every frame; rotation untouched.
 */
using UnityEngine;

public class PositionFix : MonoBehaviour
{
    [SerializeField] GameObject other;

    void Update()
    {
        transform.position = other.transform.position;
    }
}
