// Stand-in for the game engine's scene loading: prints the build index and keeps it; no scene is loaded.
using System;

namespace UnityEngine.SceneManagement {

    public static class SceneManager {

        /// <summary>
        /// The build index last asked for, -1 before any.
        /// </summary>
        public static int loadedSceneIndex = -1;

        public static void LoadSceneAsync(int sceneBuildIndex){
            loadedSceneIndex = sceneBuildIndex;
            Console.WriteLine("load scene " + sceneBuildIndex);
        }
    }
}
