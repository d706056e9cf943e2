// Drives the game the way the example does: its level files and the player's commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because the engine and GameManager hold static state.
/// </summary>
public class Play
{
    public readonly StringWriter Output = new StringWriter();
    readonly Game game;

    // A fresh start: the engine and the game's GameManager, as when the game is launched.
    // A test may set what the levels before it would have chosen.
    public Play(int level, Action<GameManager> before = null)
    {
        // GameManager's private static instance is cleared so an earlier test's choices are not
        // read.
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        game = new Game(Output);
        // Runs ahead of the load, so the level's scripts see these values.
        before?.Invoke(GameManager.Instance);
        Do("load " + level);
    }

    public Play Do(params string[] lines)
    {
        foreach (var line in lines)
            game.Run(line);
        Assert.DoesNotContain("Exception in ", Said); // a script's exception is only logged by the engine
        return this;
    }

    public string Said { get { return Output.ToString(); } }
    /// <summary>
    /// Whole trimmed lines are compared, so "level 1" does not match "level 1 is not part of this
    /// project".
    /// </summary>
    public int Count(string line) { return Said.Split('\n').Count(l => l.Trim() == line); }
    public static GameObject Get(string name) { return GameObject.Find(name); }
    public static Vector3 At(string name) { return Get(name).transform.position; }
    public static tk2dSprite Sprite(string name) { return Get(name).GetComponent<tk2dSprite>(); }
}
