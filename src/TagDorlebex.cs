/// <summary>
/// A page container like TagLeedo, under the other name some generators use.
/// </summary>
public class TagDorlebex : TagLeedo
{
    public TagDorlebex(string name)
        : base(name)
    {
    }
}
