/*
 * Moves child background layers when the camera moves, even in the editor. At start it finds a
 * ParallaxCamera, preferring the assigned one over the main camera's, and subscribes Move to its
 * translate event. It then collects the ParallaxLayer children. Each camera delta reaches every
 * layer negated.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class ParallaxBackground : MonoBehaviour
{
    public ParallaxCamera parallaxCamera;

    List<ParallaxLayer> parallaxLayers = new List<ParallaxLayer>();

    private void Start() {
        if (parallaxCamera == null) {
            parallaxCamera = Camera.main.GetComponent<ParallaxCamera>();
        }

        // Without a camera nothing is subscribed, and the layers never move.
        if (parallaxCamera != null) {
            parallaxCamera.onCameraTranslate += Move;
        }

        SetLayers();
    }

    /// <summary>
    /// Runs only from Start, so layers added later are not collected.
    /// </summary>
    void SetLayers() {
        parallaxLayers.Clear();   
        for (int i = 0; i < transform.childCount; i++) {
            ParallaxLayer layer = transform.GetChild(i).GetComponent<ParallaxLayer>();

            if (layer != null) {
                // The name uses the child index, so children without a layer leave gaps in the
                // numbering.
                layer.name = "Layer-" + i;
                parallaxLayers.Add(layer); 
            }
        }
    }

    void Move(float delta) {
        foreach(ParallaxLayer layer in parallaxLayers) {
            layer.Move(-delta);
        }
    }
}
