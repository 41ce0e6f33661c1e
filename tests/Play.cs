using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays through the start's own levels and commands. The engine's state is static, so each test
/// begins with a fresh load of the game level.
/// </summary>
static class Play
{
    public static StringWriter Output;

    public static GameGUI Round(string mode, string env)
    {
        Output = new StringWriter();
        System.Console.SetOut(Output);
        Commands.Begin();
        Do("pref Mode " + mode, "pref Env " + env, "pref Sound enabled", "pref animaltyoe none", "load 2", "wait 0.2");
        return Object.FindObjectOfType<GameGUI>();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    public static GameObject Active(string name)
    {
        return Levels.Built.Find(o => o.name == name && o.activeInHierarchy);
    }

    public static int Drawn(string what)
    {
        return Engine.Drawn.Count(d => d == what);
    }

    public static int Printed(string what)
    {
        return Output.ToString().Split('\n').Count(line => line.Contains(what));
    }
}
