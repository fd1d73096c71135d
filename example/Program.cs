/*
 * Builds one level of game objects in code, then plays it by stepping frames with scripted pad
 * input. BuildLevel creates the objects with Make and fills serialized fields through Set. Main
 * then moves the player right with WalkTo, which stands in for physics by sending a trigger
 * contact once the player's x reaches each object. Next it answers the ghosts that
 * GhostHandler.globalGhostID names, pressing a wrong button for the first one. The level must be
 * built before the first Engine.Step, so that this step runs Start on every behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the one level that the start builds, as a scene would hold them.
/// </summary>
public class Level
{
    /// <summary>
    /// Filled once by BuildLevel; Main and WalkTo only read these references.
    /// </summary>
    public GameObject player, body, playerTrigger, inputHandler, mainCamera, flash, soundManager, platform,
                      door, closeDoor, switcher, ghostHandler, dialogue, dialogueText, callGhosts, end;

    /// <summary>
    /// ghost_A, ghost_B, ghost_Y, ghost_X, in GhostHandler's order.
    /// </summary>
    public GameObject[] ghosts;
}

/// <summary>
/// Does the engine's part: builds the level in code, then plays it with scripted pad input.
/// </summary>
public static class Program
{
    static void Main(){

        var level = BuildLevel();

        // Runs Start and one Update on every behaviour, with no axis or button held yet.
        Engine.Step(0.1f);

        Console.WriteLine("walking right");
        Input.SetAxis("Horizontal", 1);
        // WalkTo returns only when the player's x reaches the trigger, so this axis must move the
        // player right or the loop never ends.
        WalkTo(level, level.door);

        Console.WriteLine("running");
        // RT is held only from the door to CloseDoor, and is released before the switch.
        Input.SetAxis("RT", 1);
        WalkTo(level, level.closeDoor);
        Input.SetAxis("RT", 0);
        WalkTo(level, level.switcher);
        WalkTo(level, level.callGhosts);
        // The stick is centred, so the player stands still while the ghosts are answered.
        Input.SetAxis("Horizontal", 0);

        // Answers each rising ghost with the button it awaits, but the first one with a wrong button.
        var answered = new List<string>();
        // Ends once four distinct ids have been answered and the handler is back at "0", which
        // this loop reads as no ghost awaiting.
        while (answered.Count < 4 || GhostHandler.globalGhostID != "0"){

            Engine.Step(0.1f);

            string awaited = GhostHandler.globalGhostID;
            // Skipping ids already answered gives each ghost exactly one press, however many
            // frames it keeps the same id.
            if (awaited == "0" || answered.Contains(awaited)) continue;

            Console.WriteLine("a ghost rises, awaiting " + awaited);
            // Only the first ghost gets a wrong button: awaited "Y" gives "A", and awaited "A"
            // gives "B". Every later ghost gets the button it awaits.
            string pressed = answered.Count == 0 ? (awaited == "A" ? "B" : "A") : awaited;
            answered.Add(awaited);
            Press(pressed);

            // No animation plays here, so the two animation events are sent by hand. ChooseText is
            // sent before the text is read, and EndAnimation after.
            if (level.dialogueText.GetComponent<Animator>().GetBool("Fire")){
                level.dialogueText.SendMessage("ChooseText");
                Console.WriteLine("dialogue: " + level.dialogueText.GetComponent<Text>().text);
                level.dialogueText.SendMessage("EndAnimation");
            }
        }

        Console.WriteLine("possession over");
        level.body.SendMessage("EndPossession");
        level.body.SendMessage("Back");

        Input.SetAxis("Horizontal", 1);
        WalkTo(level, level.end);

        // Engine.Step never calls OnApplicationQuit, so the quit is sent as a message.
        level.ghostHandler.SendMessage("OnApplicationQuit");
    }

    /// <summary>
    /// Steps frames until the player reaches the trigger's x, then sends the contact as the physics would.
    /// </summary>
    static void WalkTo(Level level, GameObject trigger){
        // With a strict less-than and 0.1 s frames, the player stops at the first frame at or past
        // the trigger, so the printed x may exceed it.
        while (level.player.transform.position.x < trigger.transform.position.x){
            Engine.Step(0.1f);
        }
        Console.WriteLine("player at x " + level.player.transform.position.x.ToString("0.0") + ": " + trigger.name);
        // The collider of PlayerTrigger is passed as the other collider, as a physics contact
        // would pass it.
        trigger.SendMessage("OnTriggerEnter2D", level.playerTrigger.GetComponent<Collider2D>());
    }

    /// <summary>
    /// The button is held for one frame and released in the next, so Update sees it down once and
    /// then up.
    /// </summary>
    static void Press(string button){
        Console.WriteLine("pressing " + button);
        Input.SetButton(button, true);
        Engine.Step(0.1f);
        Input.SetButton(button, false);
        Engine.Step(0.1f);
    }

    public static Level BuildLevel(){

        var level = new Level();

        level.player = Make("Player");
        // The body, not the player root, carries the "Player" tag. The player's playerGO field is
        // set to this body.
        level.body = Make("Body", "Player", level.player);
        level.body.AddComponent<Animator>();
        level.body.AddComponent<PlayerAnimationComplement>();
        level.playerTrigger = Make("PlayerTrigger", "PlayerTrigger", level.player);
        level.playerTrigger.AddComponent<BoxCollider2D>();
        level.player.AddComponent<PlayerScript>().Set("playerGO", level.body);
        level.player.AddComponent<FollowPlayer>();

        level.inputHandler = Make("InputHandler");
        // Set looks fields up by exact name. A name with no matching field gives a null FieldInfo,
        // and the SetValue call then throws.
        level.inputHandler.AddComponent<InputHandler>().Set("playerGo", level.player)
            .Set("horizontalInput", "Horizontal").Set("verticalInput", "Vertical")
            .Set("leftTriggerInput", "LT").Set("rightTriggerInput", "RT")
            .Set("trigger_A", "A").Set("trigger_B", "B").Set("trigger_X", "X").Set("trigger_Y", "Y");

        // The "MainCamera" tag is what lets Camera.main find this camera.
        level.mainCamera = Make("Main Camera", "MainCamera");
        level.mainCamera.AddComponent<Camera>();
        level.mainCamera.AddComponent<Animator>();
        var cameraFollow = level.mainCamera.AddComponent<FollowPlayer>();
        cameraFollow.canFollow = true;
        cameraFollow.smoothTimeX = 0.2f;
        cameraFollow.smoothTimeY = 0.2f;
        level.mainCamera.AddComponent<ParallaxCamera>();
        level.flash = Make("Flash", parent: Make("Effects", parent: level.mainCamera));
        level.flash.SetActive(false);

        level.soundManager = Make("SoundManager", "SoundManager");
        level.soundManager.AddComponent<SoundManager>();
        // Children are added in creation order, so GetChild(0) is walk and GetChild(1) is run.
        foreach (var sound in new[] { "walk", "run", "doorOpen", "outDoor", "switcher", "possession", "possession_Up", "possession_Down", "possession_Hit" }){
            Make(sound, parent: level.soundManager).AddComponent<AudioSource>();
        }
        // The looping walk and run sounds are heard only while switched on.
        level.soundManager.transform.GetChild(0).gameObject.SetActive(false);
        level.soundManager.transform.GetChild(1).gameObject.SetActive(false);

        // The tag is kept with the spelling given here.
        level.platform = Make("Platform", "Plartform", x: 3);
        level.platform.AddComponent<PlatformThrough>();
        level.platform.AddComponent<BoxCollider2D>();

        level.door = Make("Door", x: 5);
        level.door.AddComponent<DoorScript>().Set("asset", new[] { Make("Door open", parent: level.door), Make("Door closed", parent: level.door) });

        level.closeDoor = Make("CloseDoor", x: 8);
        level.closeDoor.AddComponent<Animator>();
        level.closeDoor.AddComponent<CloseDoor>();
        Make("Closed wall", parent: level.closeDoor).SetActive(false);

        level.switcher = Make("Switch", x: 10);
        level.switcher.AddComponent<Switch>().Set("on", Make("Switch on", parent: level.switcher))
            .Set("off", Make("Switch off", parent: level.switcher)).Set("shadow", Make("Switch shadow", parent: level.switcher));

        level.ghostHandler = Make("GhostHandler", "GhostHandler");
        var ghostHandler = level.ghostHandler.AddComponent<GhostHandler>();
        // ToArray runs the Select, so each ghost is made and set on the handler here, in the order
        // A, B, Y, X. Every ghost stands at x 12, the same x as CallGhosts.
        level.ghosts = new[] { "A", "B", "Y", "X" }.Select(id => {
            var ghost = Make("ghost_" + id, parent: level.ghostHandler, x: 12);
            ghost.AddComponent<GhostScript>();
            ghost.AddComponent<Animator>();
            var ghostFollow = ghost.AddComponent<FollowPlayer>();
            ghostFollow.smoothTimeX = 0.5f;
            ghostFollow.smoothTimeY = 0.5f;
            ghostHandler.Set("ghost_" + id, ghost);
            return ghost;
        }).ToArray();

        level.dialogue = Make("Dialogue", "Dialogue");
        level.dialogue.AddComponent<DialoguePool>().dialoguePool = new[] {
            new TextHandler { dialogue = { "A: You let me rest at last.", "B: Never open the cellar.", "X: She still waits by the window.", "Y: Leave this house before dawn." } }
        };

        // The tag is kept with the spelling given here.
        level.dialogueText = Make("DialogueText", "DialogueTExt");
        level.dialogueText.AddComponent<Text>();
        level.dialogueText.AddComponent<Animator>();
        level.dialogueText.AddComponent<TextSelection>();

        level.callGhosts = Make("CallGhosts", x: 12);
        level.callGhosts.AddComponent<CallGhosts>();

        // At x 20, the last contact of the walk.
        level.end = Make("END", x: 20);
        level.end.AddComponent<END>();

        return level;
    }

    /// <summary>
    /// A new object with its tag, under its parent, x units to the right of it.
    /// </summary>
    public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0){
        var go = new GameObject(name) { tag = tag };
        // The parent is set first, and the parent setter keeps the world position, so the world
        // position assigned next is the final one.
        go.transform.parent = parent?.transform;
        // For example, "Door open" under Door at x 5 with x 0 lands at world x 5, and a ghost
        // under GhostHandler at 0 with x 12 lands at 12.
        go.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, 0, 0);
        return go;
    }
}
