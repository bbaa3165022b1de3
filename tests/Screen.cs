using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player's scene with the commands the start reads, and reads what the screen shows.
/// </summary>
public static class Screen {
    public static void Run(params string[] commands) {
        foreach (string command in commands)
            Commands.Run(command);
    }

    /// <summary>
    /// What show prints for the object at path, after the path.
    /// </summary>
    public static string Line(string path) {
        return Commands.Run("show " + path).Split('\n')[0].Substring(path.Length).Trim();
    }

    /// <summary>
    /// The lines of one child of each row under path, joined with ';'.
    /// </summary>
    public static string Rows(string path, string child) {
        int count = Commands.Find(path).transform.childCount;
        return string.Join(";", Enumerable.Range(0, count).Select(i => Line(path + "/" + i + "/" + child)));
    }

    public static bool Quits(string command) {
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Commands.Run(command);
        Application.quitting -= onQuit;
        return quit;
    }
}
