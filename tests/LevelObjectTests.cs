/*
 * Checks single level objects by driving them with contacts, frames and messages, then asserting
 * active states, animator flags, the loaded scene index and printed lines. Most tests use the
 * objects from the built level. Others make their own objects, setting fields with Set, and step
 * at least once so that Start runs before the first contact.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelObjectTests : LevelTest
{
    [Fact]
    public void DoorOpensOnContactAndCloseDoorShutsBehind(){
        // Children 0 and 1 are "Door open" and "Door closed", in BuildLevel's order.
        var open = level.door.transform.GetChild(0).gameObject;
        var closed = level.door.transform.GetChild(1).gameObject;
        Assert.False(open.activeInHierarchy);
        Assert.True(closed.activeInHierarchy);

        Touch(level.door);
        Assert.True(open.activeInHierarchy);
        Assert.False(closed.activeInHierarchy);
        // A second contact while open adds no doorOpen sound. After Close, a contact plays it
        // again, for a count of 2.
        Touch(level.door);
        Assert.Equal(1, Printed("sound: doorOpen"));
        level.door.GetComponent<DoorScript>().Close();
        Touch(level.door);
        Assert.Equal(2, Printed("sound: doorOpen"));

        // A CloseDoor contact sets the Close flag and shows the Closed wall, and a second contact
        // adds no outDoor sound.
        Touch(level.closeDoor);
        Assert.True(level.closeDoor.GetComponent<Animator>().GetBool("Close"));
        Assert.True(level.closeDoor.transform.GetChild(0).gameObject.activeInHierarchy);
        Touch(level.closeDoor);
        Assert.Equal(1, Printed("sound: outDoor"));
    }

    [Fact]
    public void SwitchStartsOffAndTurnsOnAtContact(){
        // The children are on, off and shadow: on starts hidden, the other two shown.
        var parts = Enumerable.Range(0, 3).Select(i => level.switcher.transform.GetChild(i).gameObject).ToArray();
        Assert.Equal(new[] { false, true, true }, parts.Select(p => p.activeInHierarchy));

        Touch(level.switcher);
        Assert.Equal(new[] { true, false, false }, parts.Select(p => p.activeInHierarchy));
        Assert.Equal(1, Printed("sound: switcher"));
    }

    [Fact]
    public void ElevatorTurnsAtBothBoundsAndItsBlockFollowsTheSensor(){
        var block = new GameObject("Block");
        var lift = new GameObject("Lift");
        lift.transform.position = new Vector3(0, 5, 0);
        lift.AddComponent<ElevatorScrip>().Set("bounds", new Vector2(10, 0)).Set("speed", 5f)
            .Set("useDinamicBlock", true).Set("blockGo", block).Set("sensorOffset", 2f);

        // Forty frames of 0.1 s make 4 s of game time. At speed 5, a frame moves the lift up to
        // 0.5, so the ranges allow about half a unit past each bound.
        float lowest = 5, highest = 5;
        for (int i = 0; i < 40; i++){
            Engine.Step(0.1f);
            float y = lift.transform.position.y;
            lowest = Math.Min(lowest, y);
            highest = Math.Max(highest, y);
            // Checked in every frame: the block is active exactly while the lift's y is at most 8.
            Assert.Equal(y <= 8, block.activeInHierarchy);
        }
        Assert.InRange(lowest, -0.51f, 0);
        Assert.InRange(highest, 10, 10.51f);
        Assert.True(lift.transform.position.y < 10);
    }

    [Fact]
    public void EnemiesAppearOnceBiteAndRestartTheScene(){
        var enemy = new GameObject("Enemy");
        enemy.AddComponent<Animator>();
        enemy.AddComponent<EnemyAnimation>();
        var zone = new GameObject("Enemy zone");
        zone.AddComponent<Enemy1>().Set("enemy", enemy);
        // After this first step, the enemy is inactive until a contact.
        Engine.Step(0.1f);
        Assert.False(enemy.activeInHierarchy);
        Touch(zone);
        Assert.True(enemy.activeInHierarchy);
        // Once hidden, the enemy is not shown again by a second contact.
        enemy.SetActive(false);
        Touch(zone);
        Assert.False(enemy.activeInHierarchy);

        var caller = new GameObject("Caller");
        caller.AddComponent<CallOtherAnimation>().Set("other", enemy);
        caller.SendMessage("Other");
        Assert.True(enemy.GetComponent<Animator>().GetBool("Bite"));
        enemy.SendMessage("Back");
        Assert.False(enemy.GetComponent<Animator>().GetBool("Bite"));

        var killer = new GameObject("Killer");
        killer.AddComponent<EnemyOficial>();
        Touch(killer);
        // The scene load is delayed: the index is still -1 right after the contact and becomes 0
        // after 0.1 s.
        Assert.Equal(-1, SceneManager.loadedSceneIndex);
        Run(0.1f);
        Assert.Equal(0, SceneManager.loadedSceneIndex);
    }

    [Fact]
    public void GotoLoadsSceneOneAfterTenSecondsAndEndLoadsSceneTwo(){
        new GameObject("Intro").AddComponent<GOTO>();
        Engine.Step(0.1f);
        // Game time reaches 10.0 here with no load, and 10.1 after the next 0.1 s, when scene 1 is
        // loaded.
        Run(9.9f);
        Assert.Equal(-1, SceneManager.loadedSceneIndex);
        Run(0.1f);
        Assert.Equal(1, SceneManager.loadedSceneIndex);

        Touch(level.end);
        Assert.Equal(2, SceneManager.loadedSceneIndex);
    }

    [Fact]
    public void SoundManagerPlaysTogglesAndRepitchesByName(){
        var manager = level.soundManager.GetComponent<SoundManager>();
        var hit = Sound("possession_Hit").GetComponent<AudioSource>();
        // The pitch starts at 3, so the range check shows that playing another name repitches this
        // source without playing it.
        hit.pitch = 3;

        manager.PlaySound("doorOpen");
        Assert.True(Sound("doorOpen").GetComponent<AudioSource>().isPlaying);
        Assert.False(hit.isPlaying);
        Assert.InRange(hit.pitch, 0.5f, 1.5f);

        manager.EnableSound("run");
        Assert.True(Sound("run").activeInHierarchy);
        manager.DisableSound("run");
        Assert.False(Sound("run").activeInHierarchy);

        // An unknown name prints no sound line, which leaves doorOpen as the only one.
        manager.PlaySound("thunder");
        manager.EnableSound("thunder");
        Assert.Equal(1, Lines().Count(l => l.StartsWith("sound:")));
    }

    [Fact]
    public void GizmosDrawASphereAndThePrismJoiningEveryPairOfTips(){
        var marker = new GameObject("Marker");
        marker.transform.position = new Vector3(1, 2, 3);
        // The sphere radius is 0.5, but the six tips sit one unit from the centre along each axis.
        var drawer = marker.AddComponent<GizmosDrawer>().Set("gizmosColor", new Color(1, 0, 0, 1))
            .Set("gizmosSize", 0.5f).Set("useSphere", true).Set("usePrisma", true);
        marker.SendMessage("OnDrawGizmos");

        Assert.Equal(1, Printed("gizmo sphere at (1, 2, 3) radius 0.5 in RGBA(1, 0, 0, 1)"));
        var lines = Lines().Where(l => l.StartsWith("gizmo line"))
                           .Select(l => l.Split(new[] { "gizmo line from ", " to ", " in " }, StringSplitOptions.RemoveEmptyEntries)).ToList();
        Assert.All(lines, l => Assert.Equal("RGBA(1, 0, 0, 1)", l[2]));
        var tips = new[] { "(2, 2, 3)", "(0, 2, 3)", "(1, 3, 3)", "(1, 1, 3)", "(1, 2, 4)", "(1, 2, 2)" };
        // Six tips give 15 unordered pairs. Sorting each pair's ends makes a line match its pair
        // whichever way it was drawn.
        var everyPair = tips.SelectMany(a => tips.Where(b => string.CompareOrdinal(a, b) < 0).Select(b => a + " " + b));
        var drawn = lines.Select(l => string.Join(" ", l.Take(2).OrderBy(tip => tip, StringComparer.Ordinal)));
        Assert.Equal(everyPair.OrderBy(p => p, StringComparer.Ordinal), drawn.OrderBy(p => p, StringComparer.Ordinal));

        drawer.Set("usePrisma", false);
        marker.SendMessage("OnDrawGizmos");
        Assert.Equal(2, Printed("gizmo sphere at (1, 2, 3) radius 0.5 in RGBA(1, 0, 0, 1)"));
        // The line count stays at 15, so the second draw, without the prism, adds only a sphere.
        Assert.Equal(15, Lines().Count(l => l.StartsWith("gizmo line")));
    }
}
