namespace Libs
{
    /// <summary>
    /// Comparison of a script variable against a value in a Condition.
    /// </summary>
    public enum ConditionSign
    {
        EQUALS,
        NOT_EQUALS,
        GREATER
    }
}
