/// <summary>
/// Values the scripts store in variables.
/// </summary>
public static class Values
{
    public const string SELECT = "select";
    public const string TRUE = "true";
    public const string FALSE = "false";
    public const string PASS = "pass";
    public const string NOTPASS = "notpass";
}
