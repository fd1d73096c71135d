using UnityEngine;

/// <summary>
/// Raises onCameraTranslate with the change in x (new minus old) in each frame in which the camera's
/// x has changed.
/// </summary>
public class ParallaxCamera : MonoBehaviour
{
    public delegate void ParallaxCameraDelegate(float deltaMovement);

    public ParallaxCameraDelegate onCameraTranslate;

    float oldPosition;

    private void Start() {
        oldPosition = transform.position.x;
    }

    private void Update() {
        if (transform.position.x != oldPosition) {
            if (onCameraTranslate != null) {
                onCameraTranslate(transform.position.x - oldPosition);
            }

            oldPosition = transform.position.x;
        }
    }
}
