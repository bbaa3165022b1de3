using System;
using UnityEngine;

/// <summary>
/// Starts the app: builds the scene, then runs one command a line until input ends or the app quits.
/// </summary>
public static class Program {
    public static void Main(string[] args) {
        bool quit = false;
        Application.quitting += () => quit = true;
        SceneBuilder.Build(args.Length > 0 ? args[0] : null);
        string line;
        while (!quit && (line = Console.ReadLine()) != null) {
            try {
                Console.Write(Commands.Run(line));
            } catch (Exception e) {
                Console.WriteLine("Error: " + e.GetBaseException().Message);
            }
        }
    }
}
