// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Plays a clip: nothing is heard; it counts as playing for the clip's length in Time.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private bool playing;
        private double startTime;

        public AudioClip clip { get; set; }

        public bool isPlaying
        {
            get { return playing && clip != null && Time.timeAsDouble - startTime < clip.length; }
        }

        /// <summary>Seconds played of the clip (0 when stopped).</summary>
        public float time
        {
            get
            {
                if (!isPlaying)
                {
                    return 0f;
                }
                return (float)(Time.timeAsDouble - startTime);
            }
            set
            {
                startTime = Time.timeAsDouble - value;
            }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.timeAsDouble;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
