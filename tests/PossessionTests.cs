/*
 * Runs the ghost possession sequence on the shared level and checks it through animator flags, the
 * static GhostHandler.globalGhostID, PlayerPrefs keys and printed sound and pad lines. Touching
 * the call-ghosts trigger freezes the player, then one ghost rises each 2 s turn and awaits one
 * button. The right button writes a TextID that the dialogue text reads, while a wrong one ends
 * the turn. The possession machine and the KillGhost key decide which ghosts are destroyed and
 * which dialogue is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PossessionTests : LevelTest
{
    /// <summary>
    /// Kept in sorted order so that a sorted list of awaited buttons can be compared to it; each
    /// button's index here is also the TextID it writes.
    /// </summary>
    static readonly string[] AllButtons = { "A", "B", "X", "Y" };

    /// <summary>
    /// ghost_A, ghost_B, ghost_Y, ghost_X stand in that order in level.ghosts.
    /// </summary>
    GameObject Ghost(string button){
        // For example, Ghost("X") is index 3 and Ghost("Y") is index 2.
        return level.ghosts["ABYX".IndexOf(button)];
    }

    /// <summary>
    /// Enters the ghost trigger and waits until the first ghost rises; returns the button it awaits.
    /// </summary>
    string FirstGhostRises(){
        Touch(level.callGhosts);
        // Twenty-five frames take it past the first 2 s turn, so a ghost is up and globalGhostID
        // holds its button.
        Run(2.5f);
        return GhostHandler.globalGhostID;
    }

    [Fact]
    public void GhostTriggerRunsTheWholePossessionSequence(){
        Touch(level.callGhosts);
        // Every ghost starts following as soon as the trigger is touched, before any frame runs.
        Assert.All(level.ghosts, g => Assert.True(g.GetComponent<FollowPlayer>().canFollow));

        Run(0.5f);
        Assert.False(InputHandler.canMove);
        Assert.True(level.mainCamera.GetComponent<Animator>().GetBool("Zoom"));
        Assert.True(level.mainCamera.GetComponent<FollowPlayer>().updateShake);
        Assert.True(level.body.GetComponent<Animator>().GetBool("Possession"));
        Assert.Equal(1, Printed("sound: possession"));
        // By 0.5 s the possession sound and the half-strength vibration have each printed exactly
        // once.
        Assert.Equal(1, Printed("pad One vibration 0.5/0.5"));

        var awaited = new List<string>();
        // Each of four 2 s turns raises the ghost whose button is awaited; matching the sorted
        // buttons against AllButtons proves each is awaited once, in whatever order.
        for (int i = 0; i < 4; i++){
            Run(2);
            awaited.Add(GhostHandler.globalGhostID);
            Assert.True(Ghost(GhostHandler.globalGhostID).GetComponent<Animator>().GetBool("Up"));
        }
        Assert.Equal(AllButtons, awaited.OrderBy(b => b));

        Run(2);
        // A fifth turn ends the sequence: the id falls back to "0", vibration stops and every flag
        // set at the start is cleared.
        Assert.Equal("0", GhostHandler.globalGhostID);
        Assert.Equal(1, Printed("pad One vibration 0/0"));
        Assert.False(level.mainCamera.GetComponent<Animator>().GetBool("Zoom"));
        Assert.False(level.mainCamera.GetComponent<FollowPlayer>().updateShake);
        Assert.False(level.body.GetComponent<Animator>().GetBool("Possession"));
        Assert.True(InputHandler.canMove);
    }

    [Fact]
    public void GhostTriggerIgnoresOtherCollidersAndActsOnce(){
        // The platform's collider does not start the sequence, and two player touches start it
        // only once.
        level.callGhosts.SendMessage("OnTriggerEnter2D", level.platform.GetComponent<Collider2D>());
        Run(0.5f);
        Assert.False(level.ghosts[0].GetComponent<FollowPlayer>().canFollow);
        Assert.Equal(0, Printed("sound: possession"));

        Touch(level.callGhosts);
        Touch(level.callGhosts);
        Run(0.5f);
        Assert.Equal(1, Printed("sound: possession"));
    }

    [Fact]
    public void TheAwaitedButtonAnswersTheGhostOnce(){
        string awaited = FirstGhostRises();
        // The button is held for five frames, yet the Up sound plays once; TextID gets the
        // button's index in AllButtons, so X gives 2.
        Input.SetButton(awaited, true);
        Run(0.5f);

        Assert.Equal(1, Printed("sound: possession_Up"));
        Assert.Equal(Array.IndexOf(AllButtons, awaited), PlayerPrefs.GetInt("TextID"));
        Assert.True(level.dialogueText.GetComponent<Animator>().GetBool("Fire"));
        Assert.False(Ghost(awaited).GetComponent<Animator>().GetBool("Up"));
    }

    [Fact]
    public void EachButtonPicksItsTextID(){
        var ghost = level.ghosts[0].GetComponent<GhostScript>();
        for (int textID = 0; textID < 4; textID++){
            // Drives the first ghost directly with Go instead of waiting for a turn, releasing the
            // button after each frame so the next press is a new one.
            GhostHandler.globalGhostID = AllButtons[textID];
            ghost.Go();
            Input.SetButton(AllButtons[textID], true);
            Engine.Step(0.1f);
            Input.SetButton(AllButtons[textID], false);
            Assert.Equal(textID, PlayerPrefs.GetInt("TextID"));
        }
    }

    [Fact]
    public void AWrongButtonFlashesShakesThePlayerAndEndsTheTurn(){
        string awaited = FirstGhostRises();
        // The wrong button is B when A is awaited, otherwise A.
        string wrong = awaited == "A" ? "B" : "A";
        var start = level.player.transform.position;

        Input.SetButton(wrong, true);
        Engine.Step(0.1f);
        Input.SetButton(wrong, false);
        Assert.Equal(1, Printed("sound: possession_Down"));
        // The flash shows for one frame only, and by then the player has moved from where it
        // stood.
        Assert.True(level.flash.activeInHierarchy);
        Engine.Step(0.1f);
        Assert.False(level.flash.activeInHierarchy);
        Assert.NotEqual(start, level.player.transform.position);

        // Pressing the right button afterwards gives no Up sound, because the wrong press ended
        // that ghost's turn.
        Input.SetButton(awaited, true);
        Run(0.2f);
        Assert.Equal(0, Printed("sound: possession_Up"));
        Assert.Equal(1, Printed("sound: possession_Down"));
    }

    [Fact]
    public void ChooseTextShowsThePoolLineAndEndAnimationBlanksIt(){
        var pool = level.dialogue.GetComponent<DialoguePool>();
        // Appending an entry gives DialogueID 1 something to index, and TextID 2 then picks "c".
        pool.dialoguePool = pool.dialoguePool.Append(new TextHandler { dialogue = { "a", "b", "c", "d" } }).ToArray();
        PlayerPrefs.SetInt("DialogueID", 1);
        PlayerPrefs.SetInt("TextID", 2);
        level.dialogueText.GetComponent<Animator>().SetBool("Fire", true);

        level.dialogueText.SendMessage("ChooseText");
        Assert.Equal("c", level.dialogueText.GetComponent<Text>().text);

        level.dialogueText.SendMessage("EndAnimation");
        // EndAnimation leaves a single space, not an empty string, and clears Fire.
        Assert.Equal(" ", level.dialogueText.GetComponent<Text>().text);
        Assert.False(level.dialogueText.GetComponent<Animator>().GetBool("Fire"));
    }

    [Fact]
    public void ChooseTextThrowsOutsideThePool(){
        var selection = level.dialogueText.GetComponent<TextSelection>();
        PlayerPrefs.SetInt("DialogueID", 1);
        // Without the appended entry the pool has nothing at index 1, which throws
        // IndexOutOfRangeException; in pool 0, TextID 4 is past its dialogue and throws
        // ArgumentOutOfRangeException instead.
        Assert.Throws<IndexOutOfRangeException>(() => selection.ChooseText());
        PlayerPrefs.SetInt("DialogueID", 0);
        PlayerPrefs.SetInt("TextID", 4);
        Assert.Throws<ArgumentOutOfRangeException>(() => selection.ChooseText());
    }

    [Fact]
    public void PossessionMachineKillsAGhostPicksTheDialogueAndStartsASequenceOnce(){
        var machine = new GameObject("Possession machine");
        var possession = machine.AddComponent<PossesssionMachine>().Set("isBody", true).Set("numberToKoll", 2).Set("possessionID", 1);
        // Only the player's touch counts: it writes numberToKoll to KillGhost and possessionID to
        // DialogueID, and starts the sequence.
        machine.SendMessage("OnTriggerEnter2D", level.platform.GetComponent<Collider2D>());
        Assert.Equal(0, PlayerPrefs.GetInt("KillGhost"));

        Touch(machine);
        Assert.Equal(2, PlayerPrefs.GetInt("KillGhost"));
        Assert.Equal(1, PlayerPrefs.GetInt("DialogueID"));
        Assert.Equal(1, Printed("sound: possession"));

        // The destroyed ghost Y rises no more, but its button is still awaited.
        Engine.Step(0.1f);
        // KillGhost 2 destroys the ghost at index 2.
        Assert.True(Ghost("Y") == null);
        var awaited = new List<string>();
        for (int i = 0; i < 4; i++){
            Run(2);
            awaited.Add(GhostHandler.globalGhostID);
        }
        Assert.Equal(AllButtons, awaited.OrderBy(b => b));

        // A second touch still writes the new KillGhost 3, but DialogueID stays 1 and the sound
        // does not play again, so the sequence starts only once.
        possession.Set("numberToKoll", 3).Set("possessionID", 5);
        Touch(machine);
        Assert.Equal(3, PlayerPrefs.GetInt("KillGhost"));
        Assert.Equal(1, PlayerPrefs.GetInt("DialogueID"));
        Assert.Equal(1, Printed("sound: possession"));
    }

    [Fact]
    public void KillGhostOneToFourDestroysGhostsXYBA(){
        for (int kill = 1; kill <= 4; kill++){
            // KillGhost k destroys index 4 - k (1 removes X, 2 Y, 3 B, 4 A), and the live count of
            // 4 - k shows that earlier ghosts stay gone.
            PlayerPrefs.SetInt("KillGhost", kill);
            Engine.Step(0.1f);
            Assert.True(level.ghosts[4 - kill] == null);
            Assert.Equal(4 - kill, level.ghosts.Count(g => g != null));
        }
    }
}
