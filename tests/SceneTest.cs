using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's own scenes on a fresh install: saved values go to a temporary file.</summary>
public abstract class SceneTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    protected SceneTest() => PlayerPrefs.FilePath = prefs;

    public void Dispose() => File.Delete(prefs);

    /// <summary>Starts with sign-in, seeds the balls (green, yellow, red, blue, green, red, ...) and runs scene 1's first frame.</summary>
    protected static void StartGame()
    {
        Program.Start(true);
        UnityEngine.Random.InitState(154);
        Engine.Frame();
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Execute(line);
    }

    protected static string Output(Action action)
    {
        var old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(old); }
        return output.ToString();
    }

    protected static GameObject Obj(string name) =>
        SceneManager.GetActiveScene().GetRootGameObjects().First(o => o.name == name);

    protected static bool Shown(string name) => Obj(name).activeSelf;

    protected static string Text(string name) => Obj(name).GetComponent<TMP_Text>().text;

    protected static Score Score => Obj("Game").GetComponent<Score>();

    protected static GameObject[] Balls() =>
        Program.Active().Where(o => Program.Colours.Contains(o.tag)).ToArray();

    /// <summary>Runs frames until a ball is in play; the oldest one's colour.</summary>
    protected static string NextBall()
    {
        while (Balls().Length == 0) Engine.Frame();
        return Balls()[0].tag;
    }
}
