namespace Host
{
    public static partial class Scenes
    {
        static void LobbyScene() { }
        static void ArkanoidScene() { }
        static void FlappyBirdScene() { }
        static void PinkGuyJumpScene() { }
        static void SpaceInvadersScene() { }
    }
}
