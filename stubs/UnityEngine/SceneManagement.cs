// Stand-in for the Unity engine's scene loading: scenes are built in code by the builders that the
// host registers under the scene names (the engine's build settings).
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Destroys every object that DontDestroyOnLoad did not keep, makes the named scene active
        /// and builds it; a name with no builder leaves the current scene as it is.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!EngineHost.builders.TryGetValue(sceneName, out Action build))
            {
                Console.WriteLine($"Scene '{sceneName}' couldn't be loaded: it is not in the build settings.");
                return;
            }
            foreach (GameObject gameObject in EngineHost.objects.ToArray())
            {
                if (!gameObject.transform.root.gameObject.keptOnLoad)
                    EngineHost.Remove(gameObject);
            }
            EngineHost.activeScene = sceneName;
            build();
        }

        public static Scene GetActiveScene() => new Scene { name = EngineHost.activeScene };
    }
}
