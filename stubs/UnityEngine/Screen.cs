// Stand-in for Unity's Screen: 800x480 unless SetResolution changes it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
