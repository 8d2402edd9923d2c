// Stand-in for the Unity engine: scene loading by build index, which the frame loop completes.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.activeScene };
        }

        /// <summary>
        /// Completes at the end of the frame: the old scene's objects and their coroutines go.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.sceneToLoad = sceneBuildIndex;
        }
    }
}
