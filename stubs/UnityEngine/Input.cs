// Plain stand-in for the Unity engine's Input (not the engine's code): the touch screen is mouse button 0.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        static bool down, up, pendingDown, pendingUp;
        static KeyCode? keyUp, pendingKeyUp;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keyUp == key;
        }

        internal static void Press(Vector3 position)
        {
            mousePosition = position;
            pendingDown = true;
        }

        internal static void Release()
        {
            pendingUp = true;
        }

        internal static void Key(KeyCode key)
        {
            pendingKeyUp = key;
        }

        /// <summary>What happened since the last frame becomes this frame's input.</summary>
        internal static void NextFrame()
        {
            down = pendingDown;
            up = pendingUp;
            keyUp = pendingKeyUp;
            pendingDown = pendingUp = false;
            pendingKeyUp = null;
        }
    }
}
