/// <summary>
/// A situation video of a word.
/// </summary>
public class SituatedLearning
{
    public string movieUrl;

    public bool hasMovieUrl()
    {
        return !string.IsNullOrEmpty(movieUrl);
    }

    public string getMovieUrl_forService()
    {
        return movieUrl;
    }
}
