/*
 * Per-scene manager that resets the coin count and time scale on load, watches the player, and
 * reloads the active scene two seconds after death or five seconds after Win updates the high
 * score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace PinkGuyJump  {


public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    [SerializeField] private Player player;
    /// <summary>
    /// Static, so the count outlives a scene reload; Awake and Lose set it back to zero.
    /// </summary>
    private static int coins;

    public static int Coins
    {
        get { return coins; }
        set { coins = value; }
    }


    private void Awake()
    {
        Cursor.lockState = CursorLockMode.Locked;
        MenuPauseState.Eneable = true;
        Coins = 0;
        if (instance == null)
        {
            instance = this;
        }

        // Time scale is global and survives scene loads, so it is set back to normal here.
        Time.timeScale = 1;

    }

    private void Update()
    {
        if (player.IsDead)
        {
            StartCoroutine(Lose());
        }
    }

    public IEnumerator Win()
    {
        ScoreRecord.instance.UpdateHighScore();
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public IEnumerator Lose()
    {
        Coins = 0;
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }


}

}
