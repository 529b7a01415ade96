// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// The running app. Quit only records the request; the host ends the run when it sees it.
    /// </summary>
    public static class Application
    {
        public static bool isQuit { get; internal set; }

        public static int exitCode { get; internal set; }

        public static void Quit(int exitCode)
        {
            Debug.Log("Application.Quit(" + exitCode + ")");
            isQuit = true;
            Application.exitCode = exitCode;
        }
    }
}
