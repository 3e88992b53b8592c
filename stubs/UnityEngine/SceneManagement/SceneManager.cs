// Stand-in for the Unity engine: scenes are the host's builders, numbered in build order.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name => Engine.SceneName(buildIndex);
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.RequestLoad(Engine.SceneIndex(sceneName));

        public static AsyncOperation LoadSceneAsync(string sceneName) =>
            Engine.loading = new AsyncOperation { sceneIndex = Engine.SceneIndex(sceneName) };
    }
}
