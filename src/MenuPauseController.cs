/*
 * Escape toggles a pause state: it shows the pause canvas, freezes time and confines the cursor,
 * and the menu buttons call Resume, Restart, Exit or Back. One controller persists across scenes,
 * and currentScene, refreshed every frame, decides whether Restart and Back reset the save objects
 * and where Back goes: from Lobby to Menu, otherwise to Lobby.
 */
using Lobby;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using static Lobby.SaveMap;
using static Utils.LoadingSceneHelper;

public static class MenuPauseState
{
    public static bool Eneable { get; set; }
    public static void Back() { MenuPauseController.instance.Back(); }
}

public class MenuPauseController : MonoBehaviour
{
    [SerializeField]
    GameObject canvasPause;
    [SerializeField]
    GameObject menuSettings;
    public static bool isPaused = false;
    public static MenuPauseController instance;
    public string currentScene;

    void Awake()
    {
        // The first controller survives scene loads and any later copy destroys itself, so only
        // one pause menu handles Escape.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        currentScene = SceneManager.GetActiveScene().name;
        if (Keyboard.current.escapeKey.wasPressedThisFrame && MenuPauseState.Eneable)
        {
            isPaused = !isPaused;
            canvasPause.SetActive(isPaused);
            // Settings stay open only when pausing with them already open, so unpausing always
            // hides them.
            menuSettings.SetActive(isPaused && menuSettings.activeSelf);
            // A time scale of 0 stops scaled time, freezing physics and time-based timers while
            // paused.
            Time.timeScale = isPaused ? 0:1;

            // --- GERENCIAR CUROSR E LOCKSTATE ---           
            Cursor.lockState = isPaused ? CursorLockMode.Confined : CursorLockMode.Locked;
        }
    }

    public void Resume()
    {
        Time.timeScale = 1;
        isPaused = false;
        canvasPause.SetActive(isPaused);

        // --- GERENCIAR CUROSR E LOCKSTATE ---
        Cursor.lockState = CursorLockMode.Locked;
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void Restart()
    {
        LoadScene(currentScene);
        // The pause flag, time scale and cursor live on this persistent controller, so they must
        // be reset for the reloaded level.
        Resume();

        if (currentScene == "Lobby")
        {
            SaveCharacter.instance.ResetToInitialState();
            SaveMap.instance.ResetToInitialState(); 
        }
    }

    public void Back()
    {
        Time.timeScale = 1;
        isPaused = false;
        canvasPause.SetActive(isPaused);

        // --- GERENCIAR CUROSR E LOCKSTATE ---
        if (currentScene == "Lobby")
        {
            Cursor.lockState = CursorLockMode.Confined;
            SaveCharacter.instance.ResetToInitialState();
            SaveMap.instance.ResetToInitialState();
            // Destroys this persistent controller so it does not carry into the Menu scene.
            Destroy(gameObject);
            SceneManager.LoadScene("Menu");
        }
        else
        {
            Cursor.lockState = CursorLockMode.Locked;
            SaveCharacter.instance.ChangeState(true);
            LoadScene("Lobby");
            StartCoroutine(Speakers.instance.PlayMusic());
        }
    }
}
