/*
 * Plays Arkanoid by typed commands after walking from the Menu through the Lobby to its machine,
 * and checks the brick wall, the ball launch and loss, the paddle, the power-up cards, the lives
 * and timer texts, and the pause menu. Private fields of the game's scripts, such as the paddle's
 * speed and width and the GameManager's card prefab, are read by reflection. The base seeds Random
 * with 7 at each start, so the card drops begin from the same seed in every test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Arkanoid;
using UnityEngine;
using Xunit;

namespace Arcade.Tests
{
    public class ArkanoidTests : GameTest
    {
        public ArkanoidTests()
        {
            EnterLobby();
            EnterGame("Arkanoid");
        }

        /// <summary>
        /// Lists the live objects at the time of the call, so a count taken right after a hit
        /// already leaves out the broken brick.
        /// </summary>
        static List<GameObject> Tagged(string tag) => Engine.Objects().Where(o => o.CompareTag(tag)).ToList();
        static Rigidbody2D BallBody => Get<Rigidbody2D>("Ball");

        [Fact]
        public void TheWallHasFiveCentredRowsOfFiveColouredByRow()
        {
            // Twenty-five bricks in a 5 by 5 grid: columns 2 apart from x -4 to 4, rows 1 apart
            // from y 0.5 to 4.5.
            var bricks = Tagged("Brick").Select(b => b.transform.position).ToList();
            Assert.Equal(25, bricks.Count);
            Assert.Equal(new[] { -4f, -2, 0, 2, 4 }, bricks.Select(p => p.x).Distinct().OrderBy(x => x));
            Assert.Equal(new[] { 0.5f, 1.5f, 2.5f, 3.5f, 4.5f }, bricks.Select(p => p.y).Distinct().OrderBy(y => y));
            // Colours are compared by their printed form, so two colours that print alike pass as
            // equal.
            var bottomRow = Tagged("Brick").Last().GetComponent<SpriteRenderer>().color;
            Assert.Equal(Color.magenta.ToString(), bottomRow.ToString());
        }

        [Fact]
        public void TheBallLeavesAfterTwoSecondsAndTheTimerCountsDown()
        {
            // At 1.5 s the ball is still at rest; by 3 s it moves down and the timer, which a
            // fresh round shows as 60, reads 59.
            Do("wait 1.5");
            Assert.Equal(0, BallBody.velocity.magnitude);
            Do("wait 1.5");
            Assert.True(BallBody.velocity.y < 0);
            Assert.Equal("59", Text("Time"));
        }

        [Fact]
        public void ThePaddleMovesWithTheKeysAndByDragging()
        {
            // The drag ends with the paddle near x 5; holding left for 0.5 s then brings it to
            // between -1 and 0.5, a move of 4.5 to 6 units, about 9 to 12 units a second.
            Do("mouse 960 108", "hold mouse", "mouse 1500 108", "wait 0.1", "release mouse");
            Assert.InRange(Find("Paddle").transform.position.x, 4.9f, 5.1f);
            Do("hold left", "wait 0.5", "release left");
            Assert.InRange(Find("Paddle").transform.position.x, -1, 0.5f);
        }

        [Fact]
        public void BricksGoWithASoundSomeDropACardAndTheLastQuitsTwoSecondsLater()
        {
            // Expected card colour for each power-up type, checked against the SpriteRenderer in
            // the card's children.
            var colours = new Dictionary<PowerUpType, Color> { [PowerUpType.SpeedUpBall] = Color.blue, [PowerUpType.SpeedDownBall] = Color.red,
                [PowerUpType.SpeedUpPlayer] = Color.green, [PowerUpType.SpeedDownPlayer] = Color.yellow, [PowerUpType.Crecer] = Color.cyan, [PowerUpType.Encoger] = Color.magenta };
            Do("hit Ball Brick(Clone)");
            Assert.Equal(24, Tagged("Brick").Count);
            Assert.True(Get<AudioSource>("Ball").isPlaying);
            // The first hit left 24, so 24 more clear all 25 bricks.
            for (int i = 0; i < 24; i++) Do("hit Ball Brick(Clone)");
            var cards = Tagged("Card").Select(c => c.GetComponent<Card>()).ToList();
            // Only a range is checked: at least one card and at most 12 from the 25 bricks.
            Assert.InRange(cards.Count, 1, 12);
            Assert.All(cards, c => Assert.Equal(colours[c.GetPowerUpType].ToString(), c.GetComponentInChildren<SpriteRenderer>().color.ToString()));
            // After the last brick the game has not quit at 1.9 s but has by 2.1 s.
            Do("wait 1.9");
            Assert.False(Engine.quit);
            Do("wait 0.2");
            Assert.True(Engine.quit);
        }

        [Fact]
        public void CaughtCardsApplyTheirPowerUpWithinTheLimits()
        {
            var prefab = (Card)typeof(GameManager).GetField("cardPrefab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameManager.instance);
            var paddle = Find("Paddle");
            var player = paddle.GetComponent<Player>();
            var ball = Get<Ball>("Ball");
            for (int i = 0; i < 60; i++)
            {
                var card = Object.Instantiate(prefab, paddle.transform.position, Quaternion.identity);
                Do("wait 0");
                // Values read before the catch; the expected tuple is worked out from them once
                // Engine.Contact has touched the card to the paddle.
                float speed = ball.speed, paddleSpeed = Field(player, "speed"), width = Field(player, "width");
                Engine.Contact(paddle, card.gameObject);
                // Ball speed changes only on its side of 7: SpeedUpBall takes 7 to 10.5, then
                // leaves 10.5 alone; SpeedDownBall takes 10.5 to 7 and 7 to about 4.67, then
                // stops. Paddle speed doubles or halves with no limit.
                var expected = card.GetPowerUpType switch
                {
                    PowerUpType.SpeedUpBall => (speed <= 7 ? speed * 1.5f : speed, paddleSpeed, width),
                    PowerUpType.SpeedDownBall => (speed >= 7 ? speed / 1.5f : speed, paddleSpeed, width),
                    PowerUpType.SpeedUpPlayer => (speed, paddleSpeed * 2, width),
                    PowerUpType.SpeedDownPlayer => (speed, paddleSpeed / 2, width),
                    PowerUpType.Crecer => (speed, paddleSpeed, width + 0.5f),
                    _ => (speed, paddleSpeed, width > 0.5f ? width - 0.5f : width),
                };
                // Tuples of floats are compared exactly, so each effect must give the same float
                // as the expression above.
                Assert.Equal(expected, (ball.speed, Field(player, "speed"), Field(player, "width")));
                Assert.True(card.GetComponent<AudioSource>().isPlaying);
            }
            // Whatever mix of types was caught, the width ends no smaller than 0.5.
            Assert.InRange(Field(player, "width"), 0.5f, 100);
            Do("wait 1.1");
            // None of the 60 cards is left 1.1 s after the last catch.
            Assert.Empty(Tagged("Card"));
        }

        [Fact]
        public void ACardReachingTheBottomIsRemoved()
        {
            while (Tagged("Card").Count == 0) Do("hit Ball Brick(Clone)");
            Do("hit Card(Clone) Bottom");
            Assert.Empty(Tagged("Card"));
            // Lives still read 3, so a card reaching the bottom costs no life, unlike the ball.
            Assert.Equal("3", Text("Lives"));
        }

        [Fact]
        public void TheBallAtTheBottomCostsALifeAndIsRelaunchedDown()
        {
            // The wait lets the ball leave first; the lost life puts it back at y -3.6, and 2.1 s
            // later it is sent straight down with velocity (0, -7).
            Do("wait 2.5", "hit Ball Bottom");
            Assert.Equal("2", Text("Lives"));
            Assert.Equal(-3.6f, Find("Ball").transform.position.y);
            Do("wait 2.1");
            Assert.Equal((0f, -7f), (BallBody.velocity.x, BallBody.velocity.y));
        }

        [Fact]
        public void LosingTheLastLifeShowsGameOverAndReloads()
        {
            // Three losses from the starting 3 lives end the game; 3.1 s later the round is fresh:
            // 3 lives, 25 bricks, no GameOver.
            Do("hit Ball Bottom", "hit Ball Bottom", "hit Ball Bottom");
            Assert.NotNull(Find("GameOver"));
            Do("wait 3.1");
            Assert.Null(Find("GameOver"));
            Assert.Equal("3", Text("Lives"));
            Assert.Equal(25, Tagged("Brick").Count);
        }

        [Fact]
        public void TheTimerRunningOutShowsGameOverAndReloads()
        {
            // Game over comes between 61.7 s and 62.1 s after entering, with the timer at 0; 3 s
            // later a new round shows 60.
            Do("wait 61.7");
            Assert.Null(Find("GameOver"));
            Do("wait 0.4");
            Assert.Equal("0", Text("Time"));
            Assert.NotNull(Find("GameOver"));
            Do("wait 3");
            Assert.Equal("60", Text("Time"));
        }

        [Fact]
        public void EscapePausesAndBackReturnsToTheLobby()
        {
            Do("press escape");
            // Pausing freezes time through a timeScale of 0; Back then reaches the Lobby after the
            // 2.2 s loading wait.
            Assert.Equal(0, Time.timeScale);
            Do("click Back", "wait 2.2");
            Assert.Equal("Lobby", Scene);
            Assert.NotNull(Find("Character"));
        }
    }
}
