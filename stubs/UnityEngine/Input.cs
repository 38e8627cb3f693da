// Stands in for Unity's Input: the key and mouse state the host runner sets for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static bool mouseUp;

        public static Vector3 mousePosition { get; internal set; }

        public static bool multiTouchEnabled { get; set; }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        internal static void Clear()
        {
            keysUp.Clear();
            mouseUp = false;
        }
    }
}
