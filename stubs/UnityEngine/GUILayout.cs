// Stands in for Unity's GUILayout: nothing is drawn; a Button is pressed when the host clicked its label
// (`gui LABEL`), and a TextField returns the text the host typed (`type TEXT`).
namespace UnityEngine
{
    public static class GUILayout
    {
        internal static string click;
        internal static string typed;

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
            return text == click;
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            string result = typed ?? text;
            typed = null;
            return result;
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return text == click ? !value : value;
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }
    }
}
