/// <summary>
/// A learner account.
/// </summary>
public class User
{
    public enum TYPE
    {
        NONE
    }
}
