/// <summary>
/// One entry of a menu: its key, title and the menu type it opens.
/// </summary>
public class MenuItem
{
    private MenuType menuType;

    private string menuKey;

    private string title;

    public MenuItem(MenuType menuType, string menuKey, string title)
    {
        this.menuType = menuType;
        this.menuKey = menuKey;
        this.title = title;
    }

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
