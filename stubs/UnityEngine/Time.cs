// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Frame time, advanced by EngineHost.RunFrame.
    /// </summary>
    public static class Time
    {
        internal static double now;
        internal static float delta;
        internal static int frames;

        public static float time
        {
            get { return (float)now; }
        }

        public static double timeAsDouble
        {
            get { return now; }
        }

        public static float deltaTime
        {
            get { return delta; }
        }

        public static int frameCount
        {
            get { return frames; }
        }
    }
}
