/// <summary>
/// The activity that opens web pages; ScreenMain is only told its class.
/// </summary>
public class ActivityWebview : Activity
{
}
