using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new engine and the start's level, after its first frame, with the printed
/// lines caught.
/// </summary>
public abstract class LevelTest : IDisposable
{
    protected readonly Level level;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected LevelTest(){
        Engine.Reset();
        InputHandler.canMove = true;
        Console.SetOut(output);
        level = Program.BuildLevel();
        Engine.Step(0.1f);
    }

    public void Dispose(){
        Console.SetOut(console);
    }

    protected static void Run(float seconds){
        for (int i = 0; i < Math.Round(seconds / 0.1f); i++) Engine.Step(0.1f);
    }

    protected void Touch(GameObject trigger, string message = "OnTriggerEnter2D"){
        trigger.SendMessage(message, level.playerTrigger.GetComponent<Collider2D>());
    }

    protected GameObject Sound(string name){
        return Enumerable.Range(0, level.soundManager.transform.childCount)
                         .Select(i => level.soundManager.transform.GetChild(i).gameObject).First(s => s.name == name);
    }

    protected string[] Lines(){
        return output.ToString().Split(Environment.NewLine);
    }

    /// <summary>
    /// How many times the line was printed so far.
    /// </summary>
    protected int Printed(string line){
        return Lines().Count(l => l == line);
    }
}
