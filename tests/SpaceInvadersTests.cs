/*
 * Checks the SpaceInvaders game: the start menu and cursor lock, ship movement and shooting, enemy
 * fire and explosions, and pause behaviour. Each test enters the game from the lobby and starts
 * play with "click Play".
 */
using System.Linq;
using SpaceInvaders;
using UnityEngine;
using Xunit;

namespace Arcade.Tests
{
    public class SpaceInvadersTests : GameTest
    {
        public SpaceInvadersTests()
        {
            EnterLobby();
            EnterGame("SpaceInvaders");
        }

        /// <summary>
        /// Returns the last object with the given name in the sequence Engine.Objects() returns, to
        /// read a bullet other than the one already held in a variable.
        /// </summary>
        static GameObject Newest(string name) => Engine.Objects().LastOrDefault(o => o.name == name);

        [Fact]
        public void TheMenuShowsFirstAndPlayStartsTheGame()
        {
            Assert.Null(Find("Ship"));
            Assert.Equal((false, CursorLockMode.None), (MenuPauseState.Eneable, Cursor.lockState));
            Do("click Play");
            Assert.NotNull(Find("Ship"));
            Assert.NotNull(Find("InGameUI"));
            Assert.Null(Find("MainMenu"));
            Assert.Equal((true, CursorLockMode.Locked), (MenuPauseState.Eneable, Cursor.lockState));
        }

        [Fact]
        public void TheShipMovesAndItsBulletPassesTaggedCollidersAndDestroysAnEnemy()
        {
            Do("click Play", "hold right", "wait 0.5", "release right", "press space");
            var bullet = Find("PlayerBullet(Clone)");
            // After half a second of holding right, the bullet fired at the ship's position lands
            // between x 2.4 and 2.7.
            Assert.InRange(bullet.transform.position.x, 2.4f, 2.7f);
            Do("wait 0.1");
            Assert.Equal(5, bullet.GetComponent<Rigidbody2D>().velocity.y);
            Do("hit PlayerBullet(Clone) Ship");
            // A destroyed UnityEngine.Object converts to false, so true here means hitting the
            // Ship collider left the bullet alive.
            Assert.True(bullet);
            Do("hit PlayerBullet(Clone) Enemy1");
            Assert.False(bullet);
            Assert.Null(Find("Enemy1"));
            Assert.NotNull(Find("Explosion(Clone)"));
            Do("wait 0");
            // The enemy ratio is expected to be 1/8 after one kill.
            Assert.Equal(1 / 8f, EnemiesManager.instance.ratio);
        }

        [Fact]
        public void EnemiesFireDownFasterTheMoreAreLeftAndTheirBulletsExplode()
        {
            Do("click Play", "wait 1.6");
            var first = Find("EnemyBullet(Clone)");
            Assert.Equal(-5.5f, first.GetComponent<Rigidbody2D>().velocity.y, 3);
            for (int i = 1; i <= 4; i++) Do("press space", "hit PlayerBullet(Clone) Enemy" + i);
            Do("wait 1.5");
            // After four kills the enemy bullet speed halves from 5.5 to 2.75.
            Assert.Equal(-2.75f, Newest("EnemyBullet(Clone)").GetComponent<Rigidbody2D>().velocity.y, 3);
            Do("hit EnemyBullet(Clone) Shield");
            Assert.False(first);
            Assert.NotNull(Find("Explosion(Clone)"));
        }

        [Fact]
        public void AnExplosionGoesAfterItsTimeButNotWhilePaused()
        {
            // The explosion from a bullet hitting the shield must survive a full second while
            // paused, then disappear within half a second once escape unpauses the game.
            Do("click Play", "press space", "hit PlayerBullet(Clone) Shield", "press escape", "wait 1");
            Assert.NotNull(Find("Explosion(Clone)"));
            Do("press escape", "wait 0.5");
            Assert.Null(Find("Explosion(Clone)"));
        }
    }
}
