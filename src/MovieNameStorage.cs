/// <summary>
/// The movie last clicked and the page to go to once it has played.
/// </summary>
public class MovieNameStorage : Singleton<MovieNameStorage>
{
    private string movieName;
    private string nextPageId;

    public void setMovieName(string url, string nextPageId)
    {
        movieName = url;
        this.nextPageId = nextPageId;
    }

    public string getMovieName()
    {
        return movieName;
    }

    public string getNextPageId()
    {
        return nextPageId;
    }
}
