// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Random numbers.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random rnd = new System.Random();

        /// <summary>min inclusive, max exclusive (returns min when max &lt;= min).</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : rnd.Next(min, max);
        }
    }
}
