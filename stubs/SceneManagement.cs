// Stand-in for the engine's scene manager: the active scene and LoadScene by build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The scene becomes active at the end of the frame, and the old scene's objects go.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene
        {
            buildIndex = Host.activeScene,
            name = Host.activeScene < Host.ScenesInBuild.Length ? Host.ScenesInBuild[Host.activeScene] : "",
        };
    }
}
