/*
 * Records the target scene for LoadingScene, then opens the Loading scene that reads it.
 */
using UnityEngine.SceneManagement;

namespace Utils
{
    public class LoadingSceneHelper
    {
        public static void LoadScene(string sceneName)
        {
            LoadingScene.sceneName = sceneName;
            SceneManager.LoadScene("Loading");
        }
    }
}
