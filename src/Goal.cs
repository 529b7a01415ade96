/// <summary>
/// A study goal: a book, keyed by its index.
/// </summary>
public class Goal
{
    public int bookidx;

    public string bookname;
}
