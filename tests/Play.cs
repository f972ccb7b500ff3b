using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Launches the game as the host example does, in a fresh world with its own data folder, and
    /// drives it with the host's commands.
    /// </summary>
    public static class Play
    {
        public static readonly int[] AllPins = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

        public static string DataPath { get; private set; }

        /// <summary>A launch of the program; keepData launches again on the last launch's saved data.</summary>
        public static void Launch(string scene = null, string graph = null, bool keepData = false)
        {
            Console.SetOut(TextWriter.Null);
            if (!keepData) DataPath = Path.Combine(Path.GetTempPath(), "bowling-tests", Guid.NewGuid().ToString("N"));
            EngineHost.Reset(DataPath);
            Scenes.Register();
            FB.LogOut();
            FB.Requests.Clear();
            FB.CancelNextDialog = false;
            FB.GraphDataFile = graph;
            Permission.permissions.Clear();
            GetPicture.pictures.Clear();
            GlobalVariables.Instance().currentLoadingScene = string.Empty;
            GlobalVariables.Instance().PlayerNames = null;
            GlobalVariables.Instance().PlayerMaterials = null;
            UnityEngine.Random.InitState(1);
            Commands.Start(scene);
        }

        public static void Do(params string[] commands)
        {
            foreach (string command in commands) Commands.Execute(command);
        }

        /// <summary>What the commands print: log lines, device calls, URLs, Facebook requests, the screen.</summary>
        public static string Output(params string[] commands)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            try { Do(commands); }
            finally { Console.SetOut(TextWriter.Null); }
            return output.ToString();
        }

        public static string Show() { return Output("show"); }

        /// <summary>From the splash to the home screen.</summary>
        public static void Home(string graph = null)
        {
            Launch(graph: graph);
            Do("wait 2");
        }

        /// <summary>From home through the names and the ball selection to the lane, tutorial closed.</summary>
        public static void Game(params string[] names)
        {
            Home();
            Do("click Play", "click Player" + names.Length);
            for (int i = 0; i < names.Length; i++) Do("type InputPlayer" + (i + 1) + " " + names[i]);
            Do("click StartGame", "wait 1", "click SelectBallDone", "wait 1", "click CloseTuto", "wait 1");
        }

        /// <summary>One ball: a swipe up, those pins fall, and the replay runs until the lane is reset.</summary>
        public static void Throw(params int[] pins)
        {
            Do("swipe 360 200 360 900", "roll " + string.Join(" ", pins), "wait 3");
        }

        public static void Throw(int pinCount)
        {
            Throw(StandingPins().Take(pinCount).ToArray());
        }

        public static IEnumerable<int> StandingPins()
        {
            return MainCameraGame.instance.currentPins.GetComponent<PinManager>().pins
                .Where(p => p != null).Select(p => p.GetComponent<Pin>().pinNumber);
        }

        public static string Text(string name)
        {
            return GameObject.Find(name)?.GetComponent<UILabel>()?.text;
        }

        public static bool Shown(string name)
        {
            return GameObject.Find(name) != null;
        }

        public static List<DeviceCall> Calls(string key)
        {
            return AndroidJNI.calls.Where(c => c.Key == key).ToList();
        }

        public static List<string> Tracked()
        {
            return Calls("up/Analytics.track").Select(c => (string)c.Args[0]).ToList();
        }
    }
}
