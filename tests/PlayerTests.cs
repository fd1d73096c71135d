/*
 * Drives the player on the shared level through axis and button input, then checks movement speed,
 * facing, animator flags and sounds. It also covers the drop-through platform, the following
 * camera with its bounds and shake, several one-shot helper components, and pad vibration read
 * from printed lines. Each step is a 0.1 s frame, so Run(1) is ten frames and Run(0.5f) is five.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : LevelTest
{
    Animator BodyAnimator { get { return level.body.GetComponent<Animator>(); } }

    [Fact]
    public void WalkingRightMovesAtThreeFacesRightAndStopsWalkingAfterIdle(){
        // Full right axis for ten frames: 3 units in one second is the walking speed of 3 per
        // second, and a y rotation of 180 is how the body faces right.
        Input.SetAxis("Horizontal", 1);
        Run(1);

        Assert.Equal(3, level.player.transform.position.x, 3);
        Assert.Equal(180, level.body.transform.rotation.eulerAngles.y);
        Assert.True(BodyAnimator.GetBool("Walk"));
        Assert.True(Sound("walk").activeInHierarchy);

        // Idle time adds up: the level's first frame already counted 0.1 s.
        Input.SetAxis("Horizontal", 0);
        Run(0.1f);
        Assert.True(BodyAnimator.GetBool("Walk"));
        Run(0.1f);
        // The second idle frame is the one that clears Walk and silences the walk sound, and x
        // stays at 3, so releasing the stick adds no drift.
        Assert.False(BodyAnimator.GetBool("Walk"));
        Assert.False(Sound("walk").activeInHierarchy);
        Assert.Equal(3, level.player.transform.position.x, 3);
    }

    [Fact]
    public void RunningLeftWithTheTriggerFullyInMovesAtSevenAndFacesLeft(){
        Input.SetAxis("Horizontal", -1);
        // RT at 1 turns the walk into a run; the later 0.9 shows that a trigger short of full
        // falls back to walking speed.
        Input.SetAxis("RT", 1);
        // The speed set in a frame moves the player from the next frame on.
        Engine.Step(0.1f);
        float start = level.player.transform.position.x;
        Run(1);

        // Seven units in ten frames is a run speed of 7 per second to the left, with a y rotation
        // of 0 for facing left.
        Assert.Equal(start - 7, level.player.transform.position.x, 3);
        Assert.Equal(0, level.body.transform.rotation.eulerAngles.y);
        Assert.True(BodyAnimator.GetBool("Run"));
        Assert.True(Sound("run").activeInHierarchy);
        Assert.False(Sound("walk").activeInHierarchy);

        Input.SetAxis("RT", 0.9f);
        // This extra frame lets the walking speed take hold before start is read again, so the
        // next second covers exactly 3 units.
        Engine.Step(0.1f);
        start = level.player.transform.position.x;
        Run(1);
        Assert.Equal(start - 3, level.player.transform.position.x, 3);
        Assert.False(BodyAnimator.GetBool("Run"));
        Assert.False(Sound("run").activeInHierarchy);
    }

    [Fact]
    public void ASmallStickAnimatesWithoutMovingAndCanMoveOffFreezes(){
        // A 0.2 tilt sets Walk and turns the body right but leaves x at exactly 0.
        Input.SetAxis("Horizontal", 0.2f);
        Run(0.5f);
        Assert.Equal(0, level.player.transform.position.x);
        Assert.True(BodyAnimator.GetBool("Walk"));
        Assert.Equal(180, level.body.transform.rotation.eulerAngles.y);

        // With canMove false even a full axis moves nothing; the base class sets it back to true
        // for each test.
        InputHandler.canMove = false;
        Input.SetAxis("Horizontal", 1);
        Run(0.5f);
        Assert.Equal(0, level.player.transform.position.x);
    }

    [Fact]
    public void DownStickLetsThePlayerDropThroughThePlatform(){
        var collider = level.platform.GetComponent<BoxCollider2D>();
        // A -0.6 tilt sets canPass; the platform's collider is then off while the player is inside
        // its trigger and back on once the player leaves.
        Input.SetAxis("Vertical", -0.6f);
        Engine.Step(0.1f);

        Assert.True(level.platform.GetComponent<PlatformThrough>().canPass);
        Touch(level.platform);
        Assert.False(collider.enabled);
        Touch(level.platform, "OnTriggerExit2D");
        Assert.True(collider.enabled);
    }

    [Fact]
    public void UpStickSetsCanPassAndWithoutItThePlatformStaysSolid(){
        var platform = level.platform.GetComponent<PlatformThrough>();
        Input.SetAxis("Vertical", 0.6f);
        Engine.Step(0.1f);
        Assert.True(platform.canPass);

        // An upward 0.6 also sets canPass but 0.5 clears it, so the tilt must exceed 0.5; with
        // canPass false, entering the trigger leaves the collider on.
        Input.SetAxis("Vertical", 0.5f);
        Engine.Step(0.1f);
        Assert.False(platform.canPass);
        Touch(level.platform);
        Assert.True(level.platform.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void CameraSmoothlyFollowsThePlayerWithinItsBounds(){
        var camera = level.mainCamera.transform;
        level.player.transform.position = new Vector3(4, 2, 0);
        // After one frame the camera lies part way toward x = 4, not on it; thirty more frames
        // bring it within 0.01 of (4, 2).
        Engine.Step(0.1f);
        Assert.InRange(camera.position.x, 0.1f, 3.9f);

        Run(3);
        Assert.Equal(4, camera.position.x, 2);
        Assert.Equal(2, camera.position.y, 2);

        var follow = level.mainCamera.GetComponent<FollowPlayer>();
        // With bounds on, a single frame clamps the camera to maxCameraPos exactly, x 3 and y 1,
        // although the player stands at (4, 2).
        follow.useBounds = true;
        follow.minCameraPos = new Vector3(-10, -10, -1);
        follow.maxCameraPos = new Vector3(3, 1, 1);
        Engine.Step(0.1f);
        Assert.Equal(3, camera.position.x);
        Assert.Equal(1, camera.position.y);
    }

    [Fact]
    public void ShakeJittersForItsDurationAndALostTargetIsFoundAgain(){
        var player = level.player.transform;
        // A shake of strength 3 lasting 0.5 s on the player's own FollowPlayer: its position
        // differs between 0.3 s and 0.4 s but holds still from 0.7 s on.
        level.player.GetComponent<FollowPlayer>().ShakeCamera(3, 0.5f);
        Run(0.3f);
        var shaking = player.position;
        Run(0.1f);
        Assert.NotEqual(shaking, player.position);
        Run(0.3f);
        var still = player.position;
        Run(0.5f);
        Assert.Equal(still, player.position);

        var cameraFollow = level.mainCamera.GetComponent<FollowPlayer>();
        // The camera's target is the body; once the body is destroyed, one frame is enough for the
        // camera to pick up the new object tagged Player.
        Assert.Same(level.body, cameraFollow.target);
        Object.Destroy(level.body);
        var newBody = new GameObject("New body") { tag = "Player" };
        Engine.Step(0.1f);
        Assert.Same(newBody, cameraFollow.target);
    }

    [Fact]
    public void OneShotHelpersDoWhatTheirEventsAsk(){
        var once = new GameObject("Once");
        once.AddComponent<DestroyTrigger>();
        // The platform's collider leaves the DestroyTrigger object alive, and only the player's
        // trigger destroys it. Comparing with null uses Unity's equality, which treats a destroyed
        // object as null.
        once.SendMessage("OnTriggerEnter2D", level.platform.GetComponent<Collider2D>());
        Assert.False(once == null);
        Touch(once);
        Assert.True(once == null);

        var father = new GameObject("Father");
        var child = Program.Make("Child", parent: father);
        // With destroyFather set, SelfDestroy removes the parent; without it, the object removes
        // only itself.
        child.AddComponent<SelfDestroy>().Set("destroyFather", true);
        child.SendMessage("Destroy");
        Assert.True(father == null);
        var alone = new GameObject("Alone");
        alone.AddComponent<SelfDestroy>();
        alone.SendMessage("Destroy");
        Assert.True(alone == null);

        var marker = new GameObject("Marker");
        // PositionFix copies the body's position onto the marker each frame, checked here after
        // the player moves to (2, 1).
        marker.AddComponent<PositionFix>().Set("other", level.body);
        level.player.transform.position = new Vector3(2, 1, 0);
        Engine.Step(0.1f);
        Assert.Equal(level.body.transform.position, marker.transform.position);

        InputHandler.canMove = false;
        // EndPossession sets the Possession_End flag, and Back gives movement back.
        level.body.SendMessage("EndPossession");
        Assert.True(level.body.GetComponent<Animator>().GetBool("Possession_End"));
        level.body.SendMessage("Back");
        Assert.True(InputHandler.canMove);
    }

    [Fact]
    public void VibrateShakesThePadForHalfASecondAndQuittingStopsIt(){
        // Full vibration 1/1 prints at once, no 0/0 has printed after four frames, and one 0/0
        // appears at the fifth (0.5 s); quitting prints a second stop.
        level.player.SendMessage("Vibrate");
        Assert.Equal(1, Printed("pad One vibration 1/1"));
        Run(0.4f);
        Assert.Equal(0, Printed("pad One vibration 0/0"));
        Run(0.1f);
        Assert.Equal(1, Printed("pad One vibration 0/0"));

        level.ghostHandler.SendMessage("OnApplicationQuit");
        Assert.Equal(2, Printed("pad One vibration 0/0"));
    }
}
