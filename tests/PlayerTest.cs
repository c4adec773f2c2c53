using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player on a first run and feeds it commands, as a user would.</summary>
public abstract class PlayerTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected Player game;

    protected PlayerTest()
    {
        PlayerPrefs.DeleteAll();
        GamePlay.isnext = false;
        GamePlay.isGamePause = false;
        CGlobals.isStaring = false;
        CGlobals.isTilt = false;
        Console.SetOut(output);
        game = new Player();
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    protected string Run(string commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in commands.Split('\n'))
        {
            game.Command(line);
        }
        return output.ToString();
    }

    /// <summary>The value of the last "name: value" line that the commands and a `show` print.</summary>
    protected string Shown(string name, string commands = "")
    {
        string printed = Run(commands + "\nshow");
        return printed.Split('\n').Last(l => l.StartsWith(name + ": ")).Substring(name.Length + 2).TrimEnd('\r');
    }

    /// <summary>Whether `show` lists the object as active.</summary>
    protected bool Active(string name)
    {
        return Shown("active").Split(", ").Contains(name);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
