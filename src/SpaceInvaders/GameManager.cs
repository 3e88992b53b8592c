/*
 * Per-scene manager: the main menu panel shows first with the cursor free, and StartPlay locks the
 * cursor and turns the pause menu on once play starts.
 */
using UnityEngine;
namespace SpaceInvaders {
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public GameObject gameContainer;
    public GameObject inGameUI;
    public GameObject mainMenuPanel;

    private void Awake()
    {
        if (instance == null)
            instance = this;
        Cursor.lockState = CursorLockMode.None;
    }

    public void StartPlay()
    {
        Cursor.lockState = CursorLockMode.Locked;
        MenuPauseState.Eneable = true;
    }
}

}
