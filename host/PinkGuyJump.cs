using PinkGuyJump;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>PinkGuyJump: the ground's top at y -0.5, coins from x 2 to 23, the flag at x 30.</summary>
        static void PinkGuyJumpScene()
        {
            var player = Obj("Player");
            player.tag = "Player";
            player.layer = LayerMask.NameToLayer("Player");
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<Animator>();
            Add<AudioSource>(player, ("clip", Clip("Hurt", 0.5f)));
            Add<BoxCollider2D>(player, ("size", new Vector2(0.8f, 1)));
            var playerScript = Add<Player>(player, ("groundController", Obj("GroundController", player, 0, -0.5f).transform),
                ("layerMask", (LayerMask)LayerMask.GetMask("Ground")), ("smooth", 0.05f));

            var ground = Obj("Ground", null, 0, -1);
            ground.layer = LayerMask.NameToLayer("Ground");
            Add<BoxCollider2D>(ground, ("size", new Vector2(100, 1)));
            for (int i = 1; i <= 22; i++)
            {
                var coin = Obj("Coin" + i, null, i + 1, 0);
                coin.AddComponent<Animator>();
                Add<AudioSource>(coin, ("clip", Clip("Coin", 0.5f)));
                Add<BoxCollider2D>(coin, ("isTrigger", true), ("size", new Vector2(0.5f, 0.5f)));
                coin.AddComponent<Coin>();
            }
            var flag = Obj("Flag", null, 30, 0);
            flag.tag = "WinFlag";
            Add<AudioSource>(flag, ("clip", Clip("Win", 2)));
            Add<BoxCollider2D>(flag, ("isTrigger", true));
            var death = Obj("Death", null, 0, -10);
            death.tag = "Finish";
            Add<BoxCollider2D>(death, ("isTrigger", true), ("size", new Vector2(200, 1)));

            var canvas = Obj("Canvas");
            var win = Text("Win", canvas);
            win.gameObject.SetActive(false);
            Add<ScoreRecord>(canvas, ("timerText", Text("Timer", canvas)), ("coinsText", Text("Coins", canvas)),
                ("winText", win), ("highscoreText", Text("Best", canvas)));
            Add<GameManager>(Obj("GameManager"), ("player", playerScript));
            Add<CamMove>(Camera2D(), ("_target", player));
            var background = Obj("Background");
            background.AddComponent<SpriteRenderer>();
            Add<BackgroundMove>(background, ("velocity", new Vector2(0.1f, 0)));
            var sign = Obj("Sign", null, 5, 0);
            Add<Sing>(sign, ("info", Text("Info", sign, "collect the 22 coins").gameObject));
        }
    }
}
