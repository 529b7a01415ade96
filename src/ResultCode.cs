/// <summary>
/// Outcome of composing an image.
/// </summary>
public enum ResultCode
{
    ERROR,
}
