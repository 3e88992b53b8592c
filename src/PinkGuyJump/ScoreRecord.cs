/*
 * Runs a level timer shown as mm:ss, shows collected coins against a total of 22, and keeps the
 * best finishing time in PlayerPrefs. Update splits elapsed seconds into _minutes and _seconds
 * every frame. UpdateHighScore compares those with the saved pair, and ShowWinText then reads the
 * saved pair back for the win message, so the save has to happen first. The coin text reads
 * GameManager.Coins, so UpdateCoinsUI must be called again after that value changes.
 */
using UnityEngine;
using TMPro;

namespace PinkGuyJump
{
    /// <summary>
    /// Gestiona un sistema de record del jugador, guardando el mejor tiempo y el estado de la colección de monedas del jugador
    /// </summary>
    public class ScoreRecord : MonoBehaviour
    {
        /// <summary>
        /// Instancia estática de la clase.
        /// </summary>
        public static ScoreRecord instance;

        [SerializeField] private TextMeshProUGUI timerText;
        [SerializeField] private TextMeshProUGUI coinsText;
        [SerializeField] private TextMeshProUGUI winText;
        [SerializeField] private TextMeshProUGUI highscoreText;

        private int _totalCoins = 22;
        private float _elapsedTime;
        private int _minutes;
        private int _seconds;

        private void Awake()
        {
            if (instance == null)
                instance = this;
        }

        private void Start()
        {
            _elapsedTime = 0;
            timerText.text = "00:00";

            UpdateCoinsUI();
            UpdateHighScoreText();
        }

        private void Update()
        {
            _elapsedTime += Time.deltaTime;
            _minutes = Mathf.FloorToInt(_elapsedTime / 60);
            // For example, 125.7 s gives 2 minutes and floor(5.7) = 5 seconds, shown as 02:05.
            // Minutes are not capped, so past 99 the text grows wider.
            _seconds = Mathf.FloorToInt(_elapsedTime % 60);

            timerText.text = string.Format("{0:00}:{1:00}", _minutes, _seconds);
        }

        /// <summary>
        /// Compara, actualiza y guarda un nuevo record si es que el tiempo se es mejor que el actual.
        /// </summary>
        public void UpdateHighScore()
        {
            // int.MaxValue stands for no saved record, so the first finish always beats it.
            int highScoreMinutes = PlayerPrefs.GetInt("HighScoreMinutes", int.MaxValue);
            int highScoreSeconds = PlayerPrefs.GetInt("HighScoreSeconds", int.MaxValue);

            bool isNewHighScore = false;
            // Minutes are compared first and seconds only break ties. An equal time does not
            // replace the record: 01:30 against a saved 01:30 keeps the old one.
            if (_minutes < highScoreMinutes || (_minutes == highScoreMinutes && _seconds < highScoreSeconds))
            {
                PlayerPrefs.SetInt("HighScoreMinutes", _minutes);
                PlayerPrefs.SetInt("HighScoreSeconds", _seconds);
                PlayerPrefs.Save();
                isNewHighScore = true;
            }
            ShowWinText(isNewHighScore);
        }

        /// <summary>
        /// Actualiza la interfaz (UI) de las pilas que tiene disponible el jugador.
        /// </summary>
        public void UpdateCoinsUI()
        {
            coinsText.text = GameManager.Coins + "/" + _totalCoins.ToString();
        }

        private void UpdateHighScoreText()
        {
            int highScoreMinutes = PlayerPrefs.GetInt("HighScoreMinutes", int.MaxValue);
            int highScoreSeconds = PlayerPrefs.GetInt("HighScoreSeconds", int.MaxValue);

            // With no saved record, placeholder dashes are shown instead of formatting
            // int.MaxValue.
            if (highScoreMinutes == int.MaxValue || highScoreSeconds == int.MaxValue)
            {
                highscoreText.text = "--:--";
                return;
            }
            highscoreText.text = string.Format("{0:00}:{1:00}", highScoreMinutes, highScoreSeconds);
        }

        private void ShowWinText(bool isNewHighScore)
        {
            // No default is needed here. When called from UpdateHighScore, a record always exists,
            // either just saved or one that the current time did not beat.
            int highScoreMinutes = PlayerPrefs.GetInt("HighScoreMinutes");
            int highScoreSeconds = PlayerPrefs.GetInt("HighScoreSeconds");

            string highScoreTime = string.Format("{0:00}:{1:00}", highScoreMinutes, highScoreSeconds);
            string currentTime = string.Format("{0:00}:{1:00}", _minutes, _seconds);

            if (isNewHighScore)
                winText.text = "YOU WIN, NEW HIGHSCORE " + currentTime;
            else
                winText.text = "YOU WIN, SCORE " + currentTime + ", HIGHSCORE " + highScoreTime;

            winText.gameObject.SetActive(true);
        }
    }
}
