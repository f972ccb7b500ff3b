using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The program's start: does the engine's part for the game. Loads the splash scene (or the
    /// one --scene names), then runs one command a line from standard input.
    /// Usage: Host [--graph FILE] [--scene NAME] [--data DIR]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string data = Path.Combine(AppContext.BaseDirectory, "persistent"), scene = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--graph") FB.GraphDataFile = Path.GetFullPath(args[i + 1]);
                else if (args[i] == "--scene") scene = args[i + 1];
                else if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
            }
            EngineHost.Reset(data);
            Scenes.Register();
            Console.WriteLine("persistent data: " + data);
            Console.WriteLine("commands: " + Commands.Help);
            Commands.Start(scene);
            string line;
            while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                Commands.Execute(line);
            }
        }
    }
}
