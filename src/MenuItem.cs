/// <summary>
/// One entry of a menu: its key, title and the menu type it opens.
/// </summary>
public class MenuItem
{
    public MenuType menuType;

    public string menuKey;

    public string title;

    public string getMenuKeyString()
    {
        return menuKey;
    }

    public string getTitle()
    {
        return title;
    }

    public MenuType getMenuType()
    {
        return menuType;
    }
}
