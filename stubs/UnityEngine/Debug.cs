// Part of the Unity engine stand-in.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The log: writes to the console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Out.WriteLine("Exception: " + exception);
        }
    }
}
