// Part of the Unity engine stand-in.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Sound samples (floats, channels interleaved); nothing is heard.
    /// </summary>
    public sealed class AudioClip : Object
    {
        private float[] data;

        public int samples { get; private set; }

        public int channels { get; private set; }

        public int frequency { get; private set; }

        /// <summary>Length in seconds.</summary>
        public float length
        {
            get { return frequency > 0 ? (float)samples / frequency : 0f; }
        }

        private AudioClip()
        {
        }

        /// <summary>A silent clip of lengthSamples samples per channel.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            clip.data = new float[lengthSamples * channels];
            return clip;
        }

        /// <summary>Copies samples from offsetSamples on into data (wrapping round the clip's end).</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            if (this.data.Length == 0)
            {
                return false;
            }
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = this.data[(start + i) % this.data.Length];
            }
            return true;
        }

        /// <summary>Writes data into the clip from offsetSamples on (wrapping round the clip's end).</summary>
        public bool SetData(float[] data, int offsetSamples)
        {
            if (this.data.Length == 0)
            {
                return false;
            }
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++)
            {
                this.data[(start + i) % this.data.Length] = data[i];
            }
            return true;
        }
    }
}
