/// <summary>
/// The view of a movie tag: plays the movie as a click on a movie image does (MovieNameStorage, the
/// video stand-in, AudioPlayDelayEffect in its MOVIE mode), which asks for the tag's media next page
/// when the movie ends.
/// </summary>
public class TagMovieObject : TagObject
{
    private TagMovie tagMovie;

    public TagMovieObject Init(TagMovie tagMovie)
    {
        this.tagMovie = tagMovie;
        string url = tagMovie.getUrl();
        Singleton<MovieNameStorage>.Instance.setMovieName(url, tagMovie.getMediaNextPage());
        Scenegleton<ResManager>.Instance.getVideo(url, (result) =>
        {
            if (result != null && this != null)
            {
                Singleton<EffectManager>.Instance.AddEffect<AudioPlayDelayEffect>(gameObject).Init(url, result, 0, true, "MOVIE", Singleton<MovieNameStorage>.Instance.getMovieName());
            }
        });
        return this;
    }

    public override Tag getTag()
    {
        return tagMovie;
    }

    /// <summary>
    /// A stopped movie does not go on to its media next page.
    /// </summary>
    public override void stopPlayer()
    {
        foreach (JEffect effect in Singleton<EffectManager>.Instance.GetEffectList(gameObject))
        {
            effect.stop(null);
        }
    }
}
