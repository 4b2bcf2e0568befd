// Stand-in for Unity's Application: LoadLevel at the end of the frame, Quit ends the host's run, OpenURL prints the address.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static bool isLoadingLevel => EngineHost.pendingLevel != null;

        public static void LoadLevel(string name) => EngineHost.pendingLevel = name;

        public static void Quit() => EngineHost.Quit = true;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }
}
