using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the example's scenes and drives them with its commands, on a PlayerPrefs file of the
/// tests' own that each test starts empty.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "fightgame-test-playerprefs");
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Opens the scene (or goes on in the open one when it is null), runs the commands and returns
    /// what was printed.
    /// </summary>
    protected static string Run(string scene, params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            if (scene != null) Host.Open(scene);
            foreach (var command in commands) Host.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string name) => Engine.objects.Last(o => o.name == name);

    protected static bool Shown(string name) => Find(name).activeInHierarchy;

    protected static string Scene => Engine.buildOrder[Engine.loadedLevel];
}
