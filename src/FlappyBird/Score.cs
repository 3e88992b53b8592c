using UnityEngine;
using TMPro;

namespace FlappyBird
{
    /// <summary>
    /// Manejo las puntuaciones de su IU, actualiza la puntuación y la mejor puntuación.
    /// </summary>
    public class Score : MonoBehaviour
    {
        /// <summary>
        /// Instancia estática de la clase.
        /// </summary>
        public static Score instance;

        [SerializeField] private TextMeshProUGUI currentScoreText, highScoreText;
        private int _score;

        private void Awake()
        {
            if (instance == null)
                instance = this;
        }

        private void Start()
        {
            currentScoreText.text = _score.ToString();
            highScoreText.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
            UpdateHighScore();
        }

        /// <summary>
        /// Actualiza la mejor puntuación.
        /// </summary>
        private void UpdateHighScore()
        {
            if (_score > PlayerPrefs.GetInt("HighScore"))
            {
                PlayerPrefs.SetInt("HighScore", _score);
                highScoreText.text = _score.ToString();
            }
        }

        /// <summary>
        /// Hace el incremento de la puntuación.
        /// </summary>
        public void UpdateScore()
        {
            _score++;
            currentScoreText.text = _score.ToString();
            UpdateHighScore();
        }
    }
}
