// Stand-in for the Unity engine (UnityEngine.SceneManagement, UnityEngine.EventSystems): scene loading.
// A load asked for during a frame happens at its end; the host builds the new scene on sceneLoaded.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        internal static string[] buildScenes = new string[0];

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = buildScenes[sceneBuildIndex];

        internal static void Loaded() => sceneLoaded?.Invoke(active);
        internal static void Reset() => sceneLoaded = null;
    }
}

// PlayerStats names this namespace; it calls nothing in it.
namespace UnityEngine.EventSystems
{
    internal static class Unused { }
}
