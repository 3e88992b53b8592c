/*
 * Checks the PinkGuyJump platformer: running and jumping, coin pickup, the timer and best time,
 * the win flag, the death trigger, and how the camera and background follow the player. Each test
 * starts in the lobby and enters the game. Collisions are simulated with "hit" commands.
 */
using UnityEngine;
using Xunit;

namespace Arcade.Tests
{
    public class PinkGuyJumpTests : GameTest
    {
        public PinkGuyJumpTests()
        {
            EnterLobby();
            EnterGame("PinkGuyJump");
        }

        static Animator Animator => Get<Animator>("Player");
        static Rigidbody2D Body => Get<Rigidbody2D>("Player");

        static void CollectAll()
        {
            // Hits Coin1 to Coin22 in turn, matching the 22 shown in the "x/22" counter, which the
            // flag requires before it counts as a win.
            for (int i = 1; i <= 22; i++) Do("hit Player Coin" + i);
        }

        [Fact]
        public void ThePlayerRunsAndTurnsWithTheKeysAndJumpsOnlyFromTheGround()
        {
            Do("hold left", "wait 0.2");
            // Holding left should give the animator a vx of 400 and mirror the sprite to a scale x
            // of -1, while the body moves with negative x velocity.
            Assert.Equal((400f, -1f), (Animator.GetFloat("vx"), Find("Player").transform.localScale.x));
            Assert.True(Body.velocity.x < 0);
            Do("release left", "press space", "wait 0.1");
            Assert.Equal(10, Body.velocity.y, 3);
            Assert.False(Animator.GetBool("inGround"));
            // A second press while airborne should not add to the jump, so the vertical speed is
            // still 10.
            Do("press space", "wait 0.1");
            Assert.Equal(10, Body.velocity.y, 3);
        }

        [Fact]
        public void ACoinCountsOnceWithItsAnimationAndSoundAndGoes()
        {
            // The second hit on the same coin must not count again, so the counter reads 1/22.
            Do("hit Player Coin1", "hit Player Coin1");
            Assert.Equal("1/22", Text("Coins"));
            Assert.True(Get<Animator>("Coin1").GetBool("isCollected"));
            Assert.True(Get<AudioSource>("Coin1").isPlaying);
            Do("wait 0.75");
            Assert.Null(Find("Coin1"));
        }

        [Fact]
        public void TheTimerRunsAndTheBestTimeIsBlankUntilSaved()
        {
            // Sixty-one seconds show as "01:01", minutes and seconds with two digits each.
            Do("wait 61");
            Assert.Equal("01:01", Text("Timer"));
            Assert.Equal("--:--", Text("Best"));
        }

        [Fact]
        public void TheFlagWinsOnlyWithAllCoinsAndKeepsTheFasterTime()
        {
            // Touching the flag with no coins must not show the Win text.
            Do("hit Player Flag");
            Assert.Null(Find("Win"));
            Do("wait 2");
            CollectAll();
            Do("hit Player Flag");
            Assert.True(Get<AudioSource>("Flag").isPlaying);
            Assert.False(Get<BoxCollider2D>("Flag").enabled);
            Assert.Equal("YOU WIN, NEW HIGHSCORE 00:02", Text("Win"));
            // About five seconds after the win the level restarts: coins go back to 0/22 while the
            // 00:02 best time is kept.
            Do("wait 5.1");
            Assert.Equal(("00:02", "0/22"), (Text("Best"), Text("Coins")));
            Do("wait 3");
            CollectAll();
            Do("hit Player Flag");
            // The slower 00:03 run is reported as a plain score and the 00:02 highscore stays.
            Assert.Equal("YOU WIN, SCORE 00:03, HIGHSCORE 00:02", Text("Win"));
        }

        [Fact]
        public void TheDeathTriggerStopsThePlayerAndReloadsWithNoCoins()
        {
            Do("hit Player Coin1", "hit Player Death");
            Assert.True(Get<AudioSource>("Player").isPlaying);
            Assert.False(Body.simulated);
            // After about two seconds the level has reloaded, the coin picked up before dying is
            // gone and physics is back on.
            Do("wait 2.1");
            Assert.Equal(("0/22", true), (Text("Coins"), Body.simulated));
        }

        [Fact]
        public void TheCameraFollowsAboveZeroTheBackgroundScrollsAndTheSignShowsNearby()
        {
            Do("move Player 5 0.5 0", "wait 2");
            Assert.Equal(new Vector3(5, 0.5f, -10).ToString(), Find("Camera").transform.position.ToString());
            Assert.NotNull(Find("Info"));
            Do("move Player -4 -3 0", "wait 2");
            // At this second position the camera sits at (5, 0, -10): its y is held at zero
            // instead of going negative, and the Info sign is hidden.
            Assert.Equal(new Vector3(5, 0, -10).ToString(), Find("Camera").transform.position.ToString());
            Assert.Null(Find("Info"));
            Assert.True(Get<SpriteRenderer>("Background").material.mainTextureOffset.x > 0.4f);
        }
    }
}
