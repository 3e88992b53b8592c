// Stand-in for the Unity engine: the input system's keyboard and mouse, read from the host's key table.
namespace UnityEngine.InputSystem
{
    public class ButtonControl
    {
        readonly KeyCode key;
        internal ButtonControl(KeyCode key) { this.key = key; }
        public bool wasPressedThisFrame => Input.GetKeyDown(key);
    }

    public class Keyboard
    {
        public static Keyboard current { get; } = new Keyboard();
        public ButtonControl spaceKey { get; } = new(KeyCode.Space);
        public ButtonControl escapeKey { get; } = new(KeyCode.Escape);
        public ButtonControl eKey { get; } = new(KeyCode.E);
    }

    public class Mouse
    {
        public static Mouse current { get; } = new Mouse();
        public ButtonControl leftButton { get; } = new(KeyCode.Mouse0);
    }
}
