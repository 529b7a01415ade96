// Stand-in for the device's video player in the movie form: every movie counts as playing for
// MOVIE_SECONDS, then the page stored with it in MovieNameStorage is asked for.
using UnityEngine;

/// <summary>
/// Plays a clip (or a movie) once the delay is over and stops when the playback ends.
/// </summary>
public class AudioPlayDelayEffect : JEffect
{
    private const float MOVIE_SECONDS = 3f;

    private AudioSource player;
    private bool movie;
    private string movieName;
    private float delay;
    private float startTime = -1f;          // elapsed time when playing began

    public AudioPlayDelayEffect Init(string url, AudioSource player, int delay)
    {
        effectName = url;
        this.player = player;
        this.delay = delay / 1000f;
        if (delay <= 0)
        {
            begin();
        }
        return this;
    }

    /// <summary>
    /// video is what ResManager.getVideo hands over (the movie's path); flag is unused.
    /// </summary>
    public AudioPlayDelayEffect Init(string url, string video, int delay, bool flag, string kind, string movieName)
    {
        effectName = url;
        movie = true;
        this.movieName = movieName;
        this.delay = delay / 1000f;
        if (delay <= 0)
        {
            begin();
        }
        return this;
    }

    private void begin()
    {
        startTime = elapsed;
        if (movie)
        {
            Debug.Log("Movie: " + movieName);
        }
        else if (player != null)
        {
            player.Play();
        }
    }

    protected override void process()
    {
        if (startTime < 0f)
        {
            if (elapsed >= delay)
            {
                begin();
            }
            return;
        }
        if (movie)
        {
            if (elapsed - startTime >= MOVIE_SECONDS)
            {
                string nextPageId = Singleton<MovieNameStorage>.Instance.getNextPageId();
                if (nextPageId != null)
                {
                    TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(nextPageId, true));
                }
                stop("end");
            }
        }
        else if (player == null || !player.isPlaying)
        {
            stop("end");
        }
    }
}
