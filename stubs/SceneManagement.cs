// Stand-in for Unity's scene manager (UnityEngine.SceneManagement), which no registry serves: not
// Unity's code. The start program registers its scenes in build order, each with the code that
// builds it; loads happen at the end of the frame that asks for them.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static readonly List<(int index, LoadSceneMode mode)> pending = new List<(int, LoadSceneMode)>();
        private static readonly List<AsyncOperation> operations = new List<AsyncOperation>();

        /// <summary>Adds a scene at the next build index, or replaces the one of that name.</summary>
        public static void Register(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                scenes.Add((name, build));
            }
            else
            {
                scenes[index] = (name, build);
            }
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(sceneBuildIndex, sceneBuildIndex.ToString(), mode);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(scenes.FindIndex(s => s.name == sceneName), sceneName, mode);
        }

        private static void LoadScene(int index, string asked, LoadSceneMode mode)
        {
            if (Known(index, asked))
            {
                pending.Add((index, mode));
            }
        }

        /// <summary>Progress climbs over frames and holds at 0.9 until allowSceneActivation; then the scene loads.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Known(sceneBuildIndex, sceneBuildIndex.ToString()))
            {
                return null;
            }
            var operation = new AsyncOperation { sceneIndex = sceneBuildIndex, mode = mode };
            operations.Add(operation);
            return operation;
        }

        private static bool Known(int index, string asked)
        {
            if (index >= 0 && index < scenes.Count)
            {
                return true;
            }
            Debug.LogError($"Scene '{asked}' can't be loaded: it isn't in the build's scene list.");
            return false;
        }

        /// <summary>Loading goes on in the background from frame to frame.</summary>
        internal static void BeginFrame()
        {
            foreach (AsyncOperation operation in operations)
            {
                operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
            }
        }

        internal static void EndOfFrame()
        {
            foreach (AsyncOperation operation in operations.ToArray())
            {
                if (operation.progress >= 0.9f && operation.allowSceneActivation)
                {
                    operations.Remove(operation);
                    operation.progress = 1;
                    pending.Add((operation.sceneIndex, operation.mode));
                }
            }
            foreach (var (index, mode) in pending.ToArray())
            {
                pending.RemoveAt(0);
                if (mode == LoadSceneMode.Single)
                {
                    Engine.DestroyAll();
                    Engine.invokes.Clear();
                    Engine.coroutines.Clear();
                    Engine.tweens.Clear();
                    operations.Clear();
                }
                Engine.Build(scenes[index].build);
            }
        }
    }
}
