using Arkanoid;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Arkanoid, seen by a camera of orthographic size 5: the paddle at y -4, the wall at y 2.5.</summary>
        static void ArkanoidScene()
        {
            Camera2D();
            var ball = Obj("Ball", null, 0, -3.6f);
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<FixedJoint2D>();
            Add<AudioSource>(ball, ("clip", Clip("Bounce", 0.2f)));
            Add<BoxCollider2D>(ball, ("size", new Vector2(0.3f, 0.3f)));
            var ballScript = ball.AddComponent<Ball>();

            var paddle = Obj("Paddle", null, 0, -4);
            paddle.AddComponent<Rigidbody2D>();
            paddle.AddComponent<FixedJoint2D>();
            Add<BoxCollider2D>(paddle, ("size", new Vector2(2, 0.3f)));
            Add<Player>(paddle, ("ball", ballScript));

            var brick = Obj("Brick");
            brick.tag = "Brick";
            brick.AddComponent<Brick>();
            Add<SpriteRenderer>(brick, ("size", new Vector2(1.5f, 0.5f)));
            Add<BoxCollider2D>(brick, ("size", new Vector2(1.5f, 0.5f)));
            Add<BrickWall>(Obj("BrickWall", null, 0, 2.5f), ("bricksPrefab", Engine.MakePrefab(brick.GetComponent<Brick>())));

            var card = Obj("Card");
            card.tag = "Card";
            Add<BoxCollider2D>(card, ("isTrigger", true), ("size", new Vector2(0.8f, 0.4f)));
            Add<AudioSource>(card, ("clip", Clip("PowerUp", 0.5f)));
            Obj("CardSprite", card).AddComponent<SpriteRenderer>();
            var cardScript = Engine.MakePrefab(card.AddComponent<Card>());

            Add<BoxCollider2D>(Obj("Bottom", null, 0, -5.5f), ("isTrigger", true), ("size", new Vector2(20, 1))).gameObject.AddComponent<DieDetector>();

            var canvas = Obj("Canvas");
            var gameOver = Text("GameOver", canvas, "GAME OVER");
            gameOver.gameObject.SetActive(false);
            Add<GameManager>(Obj("GameManager"), ("ball", ballScript), ("cardPrefab", cardScript),
                ("txtTime", Text("Time", canvas)), ("txtLives", Text("Lives", canvas)), ("txtGameOver", gameOver));
        }
    }
}
