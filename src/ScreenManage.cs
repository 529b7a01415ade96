/// <summary>
/// The management screen.
/// </summary>
public class ScreenManage : Screen
{
}
