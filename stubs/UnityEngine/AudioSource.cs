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
