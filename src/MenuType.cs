/// <summary>
/// Closed set of menu kinds; each kind's label equals its value.
/// </summary>
public class MenuType
{
    public static readonly MenuType DEFAULT = new MenuType("default");

    public static readonly MenuType PARTLIST = new MenuType("partlist");

    public static readonly MenuType MAINMENU_SAVED = new MenuType("mainmenu_saved");

    private string value;

    private MenuType(string value)
    {
        this.value = value;
    }

    public string getLabel()
    {
        return value;
    }

    public override string ToString()
    {
        return value;
    }
}
