// Stand-in for the engine's coroutine handles, scene manager and application object: loads happen at
// the end of a frame, through the stand-in engine's scene registry.
using System;
using StandIn;
using UnityEngine.Events;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal System.Collections.IEnumerator Body;
        internal bool Done;
        internal int Frame;
        internal object Wait;
        internal float Since;
        internal bool AtEnd;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal int Frame;

        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    public static class Application
    {
        public static string persistentDataPath => Engine.DataPath;
        public static int loadedLevel => Engine.ActiveScene.buildIndex;

        public static void Quit() => Engine.Quit();

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene() => Engine.ActiveScene;

        /// <summary>
        /// The mode argument is not read; the enum offers only Single, while the engine also has
        /// Additive.
        /// </summary>
        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single)
            => Engine.RequestLoad(Engine.SceneIndex(name), name, false);

        public static void LoadScene(int index) => Engine.RequestLoad(index, index.ToString(), false);

        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
            => Engine.RequestLoad(Engine.SceneIndex(name), name, true);

        internal static void RaiseLoaded(Scene scene) => Raise(sceneLoaded, h => h(scene, LoadSceneMode.Single));

        internal static void RaiseUnloaded(Scene scene) => Raise(sceneUnloaded, h => h(scene));

        private static void Raise<T>(T handlers, Action<T> call) where T : Delegate
        {
            foreach (var handler in handlers?.GetInvocationList() ?? new Delegate[0])
            {
                try
                {
                    call((T)handler);
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                }
            }
        }
    }
}
