// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): scenes are built in code by
// builders that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>The host's builder for the scene of that name.</summary>
        public static void Register(string sceneName, Action builder) { builders[sceneName] = builder; }

        // Destroys the scene's objects but those kept by DontDestroyOnLoad, then builds the named scene.
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("SceneManager: LoadScene " + sceneName);
            foreach (GameObject go in FrameLoop.objects.ToArray()) if (!go.kept) FrameLoop.Remove(go);
            builders[sceneName]();
        }
    }
}
