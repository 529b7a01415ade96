// Part of the Unity engine stand-in.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Float maths helpers.
    /// </summary>
    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        /// <summary>Rounds half to even, like the engine.</summary>
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0f, 1f);
    }
}
