using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, as it is in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the game from the Home Screen through the example host's scenes and commands, with a
/// PlayerPrefs file of its own.
/// </summary>
public sealed class Game : IDisposable
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), $"prefs-{Guid.NewGuid()}.txt");
    readonly StringWriter output = new StringWriter();
    readonly Shell shell;

    static Game()
    {
        Scenes.Register();
    }

    public Game()
    {
        shell = new Shell(output);
        Restart();
    }

    /// <summary>Starts the game anew, as a new process does; the PlayerPrefs file stays.</summary>
    public void Restart(string scene = "Home Screen")
    {
        EngineHost.Restart(prefsFile);
        MainMenuScript.musicPlayed = false;
        BoatScreenButtons.isFromShop = false;
        RibbonScript.originWorld = 0;
        TriviaEntryScript.originWorld = 0;
        SceneManager.LoadScene(scene);
        EngineHost.Frame();
    }

    /// <summary>Carries out the host's commands; each must go through.</summary>
    public void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            shell.Execute(line);
            Assert.True(output.ToString() == "", output.ToString());
        }
    }

    /// <summary>Carries out one command and gives back what the host said.</summary>
    public string Try(string line)
    {
        shell.Execute(line);
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    /// <summary>From the Home Screen through the map into the scene.</summary>
    public void Open(string mapButton) => Do("click Main Menu playGame", "click Map Menu " + mapButton);

    public string Scene => SceneManager.GetActiveScene().name;
    public static GameObject Find(string name) => Shell.Find(name);
    public static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;
    public static bool Shown(string name) => EngineHost.Objects.Any(o => o.name == name && o.activeInHierarchy);
    public static GameObject[] Clones => EngineHost.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
    public static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;
    public static Vector3 Position(string name) => Find(name).transform.position;

    public void Dispose()
    {
        EngineHost.Restart(prefsFile);
        File.Delete(prefsFile);
    }
}
