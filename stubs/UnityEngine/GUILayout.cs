// Stand-in for Unity's immediate-mode UnityEngine.GUILayout: nothing is shown; the calls return what an untouched control returns.
namespace UnityEngine
{
    public class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        /// <summary>
        /// The option comes back empty and the width is dropped, unlike Unity, whose layout options
        /// carry their value.
        /// </summary>
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption();

        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Space(float pixels) { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }

        // no one clicks or types here
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => value;
        public static string TextField(string text, params GUILayoutOption[] options) => text;
    }
}
