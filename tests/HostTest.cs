using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game on a fresh device and plays it through the host's commands.</summary>
public abstract class HostTest
{
    readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        Console.SetOut(output);
        Program.Boot();
    }

    /// <summary>Runs the host commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return output.ToString();
    }

    protected void StartLevel(int level)
    {
        Player.LoadLevel(level + 1);
        Run("wait 0.1");
    }

    /// <summary>Plays past the opening and hits the thief three times.</summary>
    protected string WinLevel()
    {
        return Run("wait 5.5", "collide PoliceCar Thief", "wait 2.5", "collide PoliceCar Thief", "wait 2.5", "collide PoliceCar Thief", "wait 4.5");
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
