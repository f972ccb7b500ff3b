// Plain stand-in for the game engine: scene loading. No scene files: a scene is built by the
// builder the host registered for its name and build index.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        sealed class Scene
        {
            public int index;
            public string name;
            public Action build;
        }

        sealed class Load
        {
            public Scene scene;
            public LoadSceneMode mode;
            public AsyncOperation operation;
        }

        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<Load> due = new List<Load>();

        /// <summary>The host's part: what building the scene with that name and index makes.</summary>
        public static void Register(int buildIndex, string name, Action build)
        {
            scenes.RemoveAll(s => s.index == buildIndex || s.name == name);
            scenes.Add(new Scene { index = buildIndex, name = name, build = build });
        }

        internal static void Clear() { due.Clear(); }

        public static void LoadScene(string name) { LoadSceneAsync(name); }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            return Queue(scenes.FirstOrDefault(s => s.name == name), name, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int buildIndex, LoadSceneMode mode)
        {
            return Queue(scenes.FirstOrDefault(s => s.index == buildIndex), "#" + buildIndex, mode);
        }

        static AsyncOperation Queue(Scene scene, string asked, LoadSceneMode mode)
        {
            if (scene == null)
            {
                Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var load = new Load { scene = scene, mode = mode, operation = new AsyncOperation() };
            due.Add(load);
            return load.operation;
        }

        /// <summary>Builds the scenes asked for since the last frame; a single load first drops every root not kept.</summary>
        internal static void LoadDue()
        {
            foreach (Load load in due.ToArray())
            {
                due.Remove(load);
                if (load.mode == LoadSceneMode.Single)
                    foreach (GameObject root in EngineHost.roots.ToArray())
                        if (!root.keepOnLoad) EngineHost.DestroyGameObject(root);
                Debug.Log("Scene loaded: " + load.scene.name);
                EngineHost.Build(load.scene.build);
                load.operation.isDone = true;
            }
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
