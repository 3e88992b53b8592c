namespace Host
{
    public static partial class Scenes
    {
        static void ArkanoidScene() { }
        static void FlappyBirdScene() { }
        static void PinkGuyJumpScene() { }
        static void SpaceInvadersScene() { }
    }
}
