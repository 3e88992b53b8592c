/*
 * Plays FlappyBird from the Lobby's machine and checks the start screen, the colour choice and its
 * stored preference, the flap rule and tilt, the pipes and ground, the scores, and the game-over,
 * restart and reset paths. Checks read the game's static state directly, such as
 * MenuPauseState.Eneable and MovePipe.speed, next to PlayerPrefs and the UI texts.
 */
using System.Linq;
using FlappyBird;
using UnityEngine;
using Xunit;

namespace Arcade.Tests
{
    public class FlappyBirdTests : GameTest
    {
        public FlappyBirdTests()
        {
            EnterLobby();
            EnterGame("FlappyBird");
        }

        /// <summary>
        /// Name of the one clip in the bird's animator, which tells the colour in use.
        /// </summary>
        static string Clip => Get<Animator>("Bird").runtimeAnimatorController.animationClips.Single().name;

        [Fact]
        public void TheStartScreenWaitsAndTheChosenColourPlaysAndIsKept()
        {
            // Before Play time is frozen, the pause menu off and the cursor free; Red is stored as
            // 1 and is still used after a restart.
            Assert.Equal((0f, false, CursorLockMode.None), (Time.timeScale, MenuPauseState.Eneable, Cursor.lockState));
            Do("click Red");
            Assert.Equal(("FlappyRed", 1), (Clip, PlayerPrefs.GetInt("SelectColorFlappy")));
            Do("press space");
            Assert.Null(Find("GameCanvas"));
            Assert.Equal((1f, true, CursorLockMode.Locked), (Time.timeScale, MenuPauseState.Eneable, Cursor.lockState));
            Assert.True(Get<AudioSource>("GameManager").isPlaying);
            Do("press escape", "click Restart", "wait 2.2", "click Play");
            Assert.Equal("FlappyRed", Clip);
        }

        [Fact]
        public void TheBirdFlapsOnlyBelow1Point2AndTiltsWithItsSpeed()
        {
            // At y 1.2 a click gives no flap; at 1.1 space does, so the cut-off lies between them.
            Do("click Play", "move Bird -1 1.2 0", "press mouse");
            Assert.Equal(0, Get<Rigidbody2D>("Bird").velocity.y);
            Do("move Bird -1 1.1 0", "press space", "wait 0.05");
            // With no gravity in the stub the flap's 1.5 holds exactly; a rotation z above 0.1
            // means a positive turn about z.
            Assert.Equal(1.5f, Get<Rigidbody2D>("Bird").velocity.y);
            Assert.True(Find("Bird").transform.rotation.z > 0.1f);
        }

        [Fact]
        public void PipesSpawnInRangeMoveLeftAndGoAfterTenSecondsAndTheGroundLoops()
        {
            // After 2.1 s two pipes exist, both within 0.45 of y 0, the first between x 1.3 and
            // 1.5.
            Do("click Play", "wait 2.1");
            var pipes = Engine.Objects().Where(o => o.name == "Pipe(Clone)").ToList();
            Assert.Equal(2, pipes.Count);
            Assert.All(pipes, p => Assert.InRange(p.transform.position.y, -0.45f, 0.45f));
            Assert.InRange(pipes[0].transform.position.x, 1.3f, 1.5f);
            Assert.InRange(Get<SpriteRenderer>("Ground").size.x, 5, 6);
            Do("wait 7.9");
            // At 10 s in all the first pipe is destroyed, which Unity's bool conversion shows as
            // false, while the second remains.
            Assert.False(pipes[0]);
            Assert.True(pipes[1]);
        }

        [Fact]
        public void PassingAGapScoresSpeedsThePipesAndRaisesTheHighScoreOnly()
        {
            // Two gaps give score and high score 2 and a pipe speed of 0.95, against 0.75 at a
            // fresh start. After dying, one gap scores 1 and the high score stays 2.
            Do("click Play", "hit Bird Gap", "hit Bird Gap");
            Assert.Equal(("2", "2", 2), (Text("CurrentScore"), Text("HighScore"), PlayerPrefs.GetInt("HighScore")));
            Assert.Equal(0.95f, MovePipe.speed, 3);
            Do("hit Bird Top", "press space", "wait 0.1", "hit Bird Gap");
            Assert.Equal(("1", "2", 2), (Text("CurrentScore"), Text("HighScore"), PlayerPrefs.GetInt("HighScore")));
        }

        [Fact]
        public void HittingEndsTheGameAndRestartSkipsTheStartScreenUntilReset()
        {
            // Hitting the ground stops music and time; space starts again without the start screen
            // at speed 0.75, and only after Reset does a restart show it again.
            Do("click Play", "hit Bird Gap", "hit Bird Ground");
            Assert.NotNull(Find("GameOver"));
            Assert.False(Get<AudioSource>("GameManager").isPlaying);
            Assert.Equal(0, Time.timeScale);
            Do("press space", "wait 0.1");
            Assert.Null(Find("GameCanvas"));
            Assert.Equal((1f, 0.75f), (Time.timeScale, MovePipe.speed));
            Do("hit Bird Ground", "click Reset", "click Play", "press escape", "click Restart", "wait 2.2");
            Assert.NotNull(Find("GameCanvas"));
        }
    }
}
