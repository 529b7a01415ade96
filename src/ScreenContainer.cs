/// <summary>
/// What holds the screens (GameMain): screens ask it to change, push or pop screens.
/// </summary>
public interface ScreenContainer
{
    void changeScreen(Screen nextScreen, string reason);

    void pushScreen(Screen nextScreen);

    void popScreen();
}
