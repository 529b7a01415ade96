/// <summary>
/// A named group of images; the paging arrows move the members of their group.
/// </summary>
public class Group
{
    private string name;

    public Group(string name)
    {
        this.name = name;
    }

    public string getName()
    {
        return name;
    }

    public override string ToString()
    {
        return name;
    }
}
