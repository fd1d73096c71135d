using UnityEngine;

public class ParallaxLayer : MonoBehaviour
{
    [SerializeField] float parallaxFactor;

    /// <summary>
    /// Shifts the layer's x by delta times the factor.
    /// </summary>
    public void Move(float delta) {
        transform.position = new Vector3(transform.position.x + delta * parallaxFactor, transform.position.y, transform.position.z);
    }
}
