/// <summary>
/// The server's answer to a login: the user's index and the study days left.
/// </summary>
public class ResultSaveLogin
{
    private int useridx;
    private int leftDay;

    public ResultSaveLogin(int useridx, int leftDay)
    {
        this.useridx = useridx;
        this.leftDay = leftDay;
    }

    public int getUseridx()
    {
        return useridx;
    }

    public int getLeftDay()
    {
        return leftDay;
    }
}
