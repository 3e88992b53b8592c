using SpaceInvaders;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>SpaceInvaders: the ship at y -4, the shield at y -2, two rows of four enemies from y 3.</summary>
        static void SpaceInvadersScene()
        {
            Camera2D();
            var explosion = Obj("Explosion");
            explosion.AddComponent<SpriteRenderer>();
            Add<AutoDestroyTimed>(explosion, ("destroyTime", 0.5f));
            Engine.MakePrefab(explosion);
            GameObject Bullet(string name)
            {
                var bullet = Obj(name);
                bullet.AddComponent<Rigidbody2D>();
                Add<BoxCollider2D>(bullet, ("size", new Vector2(0.1f, 0.3f)));
                return Engine.MakePrefab(bullet);
            }
            var playerBullet = Add<PlayerBullet>(Bullet("PlayerBullet"), ("explosionPrefab", explosion));
            var enemyBullet = Add<EnemyBullet>(Bullet("EnemyBullet"), ("explosionPrefab", explosion));

            var container = Obj("Game");
            var ship = Obj("Ship", container, 0, -4);
            ship.tag = "Player";
            Add<BoxCollider2D>(ship, ("size", new Vector2(1, 0.5f)));
            Add<Player>(ship, ("bulletPrefab", playerBullet));
            Add<BoxCollider2D>(Obj("Shield", container, 0, -2), ("size", new Vector2(2, 0.5f)));
            var enemies = Obj("Enemies", container, 0, 3);
            for (int i = 0; i < 8; i++)
            {
                var enemy = Obj("Enemy" + (i + 1), enemies, -3 + 2 * (i % 4), 3 + i / 4);
                Add<BoxCollider2D>(enemy, ("size", new Vector2(0.6f, 0.4f)));
                enemy.AddComponent<Enemy>();
            }
            Add<EnemiesManager>(enemies, ("enemyBulletPrefab", enemyBullet), ("fireInterval", 1.5f));
            container.SetActive(false);

            var canvas = Obj("Canvas");
            var inGameUI = Obj("InGameUI", canvas);
            Text("Help", inGameUI, "move with left/right, fire with space");
            inGameUI.SetActive(false);
            var menu = Obj("MainMenu", canvas);
            Button("Play", menu, menu.AddComponent<MainMenuButton>().PressButton);
            Add<GameManager>(Obj("GameManager"), ("gameContainer", container), ("inGameUI", inGameUI), ("mainMenuPanel", menu));
        }
    }
}
