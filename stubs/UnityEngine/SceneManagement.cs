// Stand-in for the Unity engine (not the engine): loading the scenes the host registers.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        private static int active;

        // The host's scene builders, by build index
        public static Action[] scenesInBuild = new Action[0];

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        /// <summary>
        /// Loads at once here. Unity's load finishes in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.scene.Clear();
            active = sceneBuildIndex;
            scenesInBuild[sceneBuildIndex]();
        }
    }
}
