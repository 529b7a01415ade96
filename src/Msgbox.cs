/// <summary>
/// Message box shown by an image click. No script sets one; the view only fetches it.
/// </summary>
public class Msgbox
{
}
