namespace Host
{
    public static partial class Scenes
    {
        static void PinkGuyJumpScene() { }
        static void SpaceInvadersScene() { }
    }
}
