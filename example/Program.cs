// The example host: it loads "Home Screen" (or the scene named by its one argument), then carries
// out one command a line from standard input until "quit", the end of input, or Application.Quit.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Home Screen");
        EngineHost.Frame();

        var shell = new Shell(Console.Out);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            shell.Execute(line);
    }
}
