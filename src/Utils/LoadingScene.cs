/*
 * Loads the scene named in the static field after a two-second pause, showing progress on the
 * slider, and starts lobby music if that scene is Lobby.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Utils
{
    public class LoadingScene : MonoBehaviour
    {
        /// <summary>
        /// Set by LoadingSceneHelper before the Loading scene is opened.
        /// </summary>
        public static string sceneName = "";
        [SerializeField] private Slider loadingSlider;

        private void Start()
        {
            StartCoroutine(MakeTheLoad(sceneName));
        }

        IEnumerator MakeTheLoad(string sceneName)
        {
            MenuPauseState.Eneable = false;

            yield return new WaitForSeconds(2);

            var operation = SceneManager.LoadSceneAsync(sceneName);

            while (!operation.isDone)
            {
                // Scaled so 0.9 fills the bar; a reported 0.45 shows as half.
                float progress = Mathf.Clamp01(operation.progress / 0.9f);
                loadingSlider.value = progress;
                yield return null;
            }

            if (sceneName == "Lobby")
            {
                StartCoroutine(Lobby.Speakers.instance.PlayMusic());
            }
        }
    }
}
