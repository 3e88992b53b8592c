using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

namespace FlappyBird
{
    /// <summary>
    /// Estado del juego para comprobar si perdió o ganó
    /// </summary>
    public static class GameState
    {
        public static bool GameOver { get; set; }
    }
    /// <summary>
    /// Clase en la que controla el estado del juego si ya se pierde
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        /// <summary>
        /// Instancia estática de la clase.
        /// </summary>
        public static GameManager instance;
        [SerializeField] private GameObject gameCanvas;
        [SerializeField] private GameObject imgGameOver;
        [SerializeField] private AnimationClip[] animations;
        [SerializeField] private GameObject target;
        private Animator _animator;
        private static AnimatorOverrideController _animatorOverrideController;
        private AudioSource _musicBackground;
        private int _selected = 0;
        private void Awake()
        {
            InitColor();
            MenuPauseState.Eneable = false;
            if (instance == null)
                instance = this;
            InitializeGame();
        }

        /// <summary>
        /// Carga el color 
        /// </summary>
        private void InitColor()
        {
            // Obtener el Animator del objeto
            _animator = target.GetComponent<Animator>();

            // Crear una nueva AnimatorOverrideController basada en el Animator del otro objeto
            _animatorOverrideController = new AnimatorOverrideController(_animator.runtimeAnimatorController);

            // Asignar la AnimatorOverrideController al Animator del objeto actual
            _animator.runtimeAnimatorController = _animatorOverrideController;
            _selected = PlayerPrefs.GetInt("SelectColorFlappy",0);
        }

        /// <summary>
        /// Inicia el juego, incluyendo la música de fondo.
        /// </summary>
        private void InitializeGame()
        {
            // Obtiene el AudioSource de la música de fondo
            _musicBackground = GetComponent<AudioSource>();
            if(!GameState.GameOver)
            {
                Init();
                return;
            }
            Play();
        }
        private void Update()
        {
            if (Keyboard.current.spaceKey.wasPressedThisFrame && gameCanvas.activeSelf)
                StartGame();
        }
        /// <summary>
        /// Activa el menú de pausa cuando el jugador pierde el juego
        /// </summary>
        public void GameOver()
        {
            Init();
            imgGameOver.SetActive(true);
            _musicBackground.Stop();
            GameState.GameOver = true;
        }
        /// <summary>
        /// Inicia el juego cuando se activa los elementos de la IU se reinicia la escena si se ha perdido
        /// </summary>
        public void StartGame()
        {
            if (!GameState.GameOver)
            {
                Play();
                return;
            }
            MovePipe.ResetSpeed();
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        /// <summary>
        /// Reinicia el estado de juego perdido.
        /// </summary>
        public void ResetBool()
        {
            GameState.GameOver = false;
        }

        private void Play()
        {
            Cursor.lockState = CursorLockMode.Locked;
            Time.timeScale = 1;
            gameCanvas.SetActive(false);
            MenuPauseState.Eneable = true;
            _musicBackground.Play(); // Reanuda la música de fondo
            Debug.Log("SELECCIONADO: " + _selected);
            ChangeFlappyAnimationClip(_selected);
        }

        private void Init()
        {
            gameCanvas.SetActive(true);
            MenuPauseState.Eneable = false;
            Cursor.lockState = CursorLockMode.None;
            Time.timeScale = 0;
        }
        /// <summary>
        /// Cambia la animacion del flappy con los colores del tablero.
        /// </summary>
        /// <param name="selected">Variable que elige el color desde el canvas del juego</param>
        public void Selected(int selected)
        {
            _selected = selected; // Guarda que elemento se selecciono
            PlayerPrefs.SetInt("SelectColorFlappy", selected);
            PlayerPrefs.Save();
            ChangeFlappyAnimationClip(selected);
        }
        /// <summary>
        /// Carga un clip de animación según la selección especificada.
        /// </summary>
        /// <param name="selected">La selección que determina qué clip de animación cargar.</param>
        public void ChangeFlappyAnimationClip(int selected)
        {
            _animatorOverrideController["Flappy"] = animations[selected];
        }
    }
}
