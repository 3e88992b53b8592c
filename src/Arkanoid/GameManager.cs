/*
 * Holds lives, countdown and score behind a static instance that other scripts call. A brick hit
 * may spawn a card and then removes the brick. A fall into the die zone costs a life. The timer,
 * started by Player, ticks once per second. Running out of lives or of time shows the game-over
 * text and reloads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Arkanoid
{
    public class GameManager : MonoBehaviour
    {

        public static GameManager instance;
        [SerializeField] private int lives = 3;
        [SerializeField]private float time = 60;
        private int score;


        [SerializeField] private Ball ball;
        [SerializeField] private Card cardPrefab;

        [SerializeField] private TextMeshProUGUI txtTime;
        [SerializeField] private TextMeshProUGUI txtLives;
        [SerializeField] private TextMeshProUGUI txtGameOver;

        private void Awake()
        {
            // Only the first instance registers; a later one still locks the cursor and sets its
            // texts, but callers never reach it through instance.
            if (instance == null)
            {
                instance = this;
            }
            Cursor.lockState = CursorLockMode.Locked;
            MenuPauseState.Eneable = true;
            txtTime.text = time.ToString();
            txtLives.text = lives.ToString();
        }
        private void RemoveBrick(Brick brick)
        {
            Destroy(brick.gameObject);
        }

        /// <summary>
        /// As an iterator, this body runs only when the returned enumerator is driven, for example
        /// by StartCoroutine; if it is never iterated, not even the brick removal happens.
        /// </summary>
        public IEnumerator OnBrickCollided(Brick brick)
        {
            // Range(0, 5) yields 0 to 4, so a card drops on about one hit in five.
            if (Random.Range(0, 5) == 1)
            {
                Instantiate(cardPrefab, brick.transform.position,Quaternion.identity);
            }
            RemoveBrick(brick);
            score++;
            // 25 equals the brick count of BrickWall's default 5 by 5 grid; the app quits two
            // seconds after that hit.
            if (score == 25)
            {
                yield return new WaitForSeconds(2f);
                Application.Quit();
            }
        }

        public void OnDie()
        {
            lives--;
            txtLives.text = lives.ToString();
            if (lives>0)
            {
                StartCoroutine(ball.ResetPosition());
            }else if(lives == 0)
            {
                lives = 3;
                StartCoroutine( Lose());
            }
            
        }

        public IEnumerator Timer()
        {
            // With the default of 60, time falls by exactly 1 each tick and reaches 0 after 60
            // ticks, about a minute.
            while (time != 0)
            {
                yield return new WaitForSeconds(1f);
                time--;
                txtTime.text = time.ToString();
            }
            StartCoroutine(Lose());

        }

        public IEnumerator Lose()
        {
            txtGameOver.gameObject.SetActive(true);
            yield return new WaitForSeconds(3f);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

    }
}
