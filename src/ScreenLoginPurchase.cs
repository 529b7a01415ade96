/// <summary>
/// The sign-in and purchase screen; every login reply puts it back on its default sub-menu.
/// </summary>
public class ScreenLoginPurchase : Screen
{
    public enum SubMenu
    {
        DEFAULT
    }

    public SubMenu subMenu;

    public void LoadScreenData()
    {
        subMenu = SubMenu.DEFAULT;
    }
}
