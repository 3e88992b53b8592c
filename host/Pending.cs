namespace Host
{
    public static partial class Scenes
    {
        static void FlappyBirdScene() { }
        static void PinkGuyJumpScene() { }
        static void SpaceInvadersScene() { }
    }
}
