using FlappyBird;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>FlappyBird: the bird at x -1, pipes spawned at x 3, the ground at y -2.5.</summary>
        static void FlappyBirdScene()
        {
            Camera2D();
            var bird = Obj("Bird", null, -1, 0);
            bird.tag = "Player";
            bird.AddComponent<Rigidbody2D>();
            Add<Animator>(bird, ("runtimeAnimatorController", new RuntimeAnimatorController(new AnimationClip { name = "Flappy" })));
            Add<BoxCollider2D>(bird, ("size", new Vector2(0.3f, 0.3f)));
            bird.AddComponent<FlyBehavior>();

            var pipe = Obj("Pipe");
            pipe.AddComponent<MovePipe>();
            Add<BoxCollider2D>(Obj("Top", pipe, 0, 1.5f), ("size", new Vector2(0.5f, 2)));
            Add<BoxCollider2D>(Obj("Bottom", pipe, 0, -1.5f), ("size", new Vector2(0.5f, 2)));
            var gap = Obj("Gap", pipe);
            Add<BoxCollider2D>(gap, ("isTrigger", true), ("size", new Vector2(0.5f, 1)));
            gap.AddComponent<PipeIncreaseScore>();
            Add<PipeSpawner>(Obj("PipeSpawner", null, 3, 0), ("pipe", Engine.MakePrefab(pipe)));

            var ground = Obj("Ground", null, 0, -2.5f);
            Add<SpriteRenderer>(ground, ("size", new Vector2(5, 1)));
            Add<BoxCollider2D>(ground, ("size", new Vector2(10, 1)));
            ground.AddComponent<LoopGround>();

            var canvas = Obj("Canvas");
            Add<Score>(canvas, ("currentScoreText", Text("CurrentScore", canvas)), ("highScoreText", Text("HighScore", canvas)));
            var gameCanvas = Obj("GameCanvas", canvas);
            var gameOver = Obj("GameOver", gameCanvas);
            gameOver.AddComponent<UnityEngine.UI.Image>();
            gameOver.SetActive(false);
            var managerObject = Obj("GameManager");
            Add<AudioSource>(managerObject, ("clip", Clip("FlappyMusic", 120)));
            string[] colours = { "Yellow", "Red", "Blue" };
            var clips = System.Array.ConvertAll(colours, c => new AnimationClip { name = "Flappy" + c });
            var manager = Add<GameManager>(managerObject, ("gameCanvas", gameCanvas), ("imgGameOver", gameOver), ("animations", clips), ("target", bird));
            Button("Play", gameCanvas, manager.StartGame);
            for (int i = 0; i < colours.Length; i++)
            {
                int colour = i;
                Button(colours[i], gameCanvas, () => manager.Selected(colour));
            }
            Button("Reset", gameCanvas, manager.ResetBool);
        }
    }
}
