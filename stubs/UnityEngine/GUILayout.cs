// Stands in for Unity's GUILayout: nothing is drawn; a Button is pressed when the host clicked its label
// (`gui LABEL`), and a TextField returns the text the host typed (`type TEXT`) for the next OnGUI: the first
// field takes it, or, once the host clicked a field's caption (the Label or Button drawn right before it),
// every field after that caption. Labels are compared trimmed, as the host's commands are.
namespace UnityEngine
{
    public static class GUILayout
    {
        internal static string click;
        internal static string typed { get { return Time.frameCount <= s_typedFrame ? s_typed : null; } set { s_typed = value; s_typedFrame = Time.frameCount + 1; } }
        private static string s_typed;
        private static int s_typedFrame;
        private static string s_caption;
        private static string s_focus;

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void FlexibleSpace()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            s_caption = text.Trim();
            return s_caption == click;
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            s_caption = text.Trim();
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            if (click != null && s_caption == click) s_focus = click;
            string result = typed;
            if (result == null || s_focus != null && s_caption != s_focus) return text;
            if (s_focus == null) typed = null;
            return result;
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return text.Trim() == click ? !value : value;
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }
    }
}
