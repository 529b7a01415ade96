// Part of the Unity engine stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in for the device's microphone: one device; recording fills a clip with silence as Time passes.
    /// </summary>
    public static class Microphone
    {
        internal static readonly Dictionary<string, (AudioClip clip, double start)> recordings = new Dictionary<string, (AudioClip, double)>();

        /// <summary>Starts recording into a new clip of lengthSec seconds (null device = the default one); loop is not played.</summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recordings[deviceName ?? ""] = (clip, Time.timeAsDouble);
            return clip;
        }

        public static void End(string deviceName)
        {
            recordings.Remove(deviceName ?? "");
        }

        /// <summary>The sample the recording has reached in its clip.</summary>
        public static int GetPosition(string deviceName)
        {
            if (!recordings.TryGetValue(deviceName ?? "", out var r))
            {
                return 0;
            }
            long pos = (long)((Time.timeAsDouble - r.start) * r.clip.frequency);
            return (int)System.Math.Min(pos, r.clip.samples);
        }
    }
}
