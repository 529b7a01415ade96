/// <summary>
/// The screen shown while a lesson loads; the first screen of a demo start.
/// </summary>
public class ScreenLearnLoading : Screen
{
}
