/*
 * Builds a parallax background under a new parent and checks that each layer ends at minus the
 * camera's x times its factor. The untagged Sun child still takes an index in the layer names.
 */
using UnityEngine;
using Xunit;

public class ParallaxTests : LevelTest
{
    [Fact]
    public void LayersMoveAgainstTheFollowingCameraByTheirFactors(){
        var background = new GameObject("Background");
        var near = Program.Make("Trees", parent: background);
        near.AddComponent<ParallaxLayer>().Set("parallaxFactor", 0.5f);
        Program.Make("Sun", parent: background);
        var far = Program.Make("Hills", parent: background);
        far.AddComponent<ParallaxLayer>().Set("parallaxFactor", 0.2f);
        background.AddComponent<ParallaxBackground>();
        Engine.Step(0.1f);
        Assert.Equal("Layer-0", near.name);
        Assert.Equal("Layer-2", far.name);

        level.player.transform.position = new Vector3(2, 0, 0);
        Run(2);
        float moved = level.mainCamera.transform.position.x;
        Assert.InRange(moved, 1.9f, 2.1f);
        // With the camera at 2, Trees ends at -1 and Hills at -0.4.
        Assert.Equal(-moved * 0.5f, near.transform.position.x, 4);
        Assert.Equal(-moved * 0.2f, far.transform.position.x, 4);
    }
}
