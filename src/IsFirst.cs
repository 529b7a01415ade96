/// <summary>
/// Whether a basic-test round intro is the first of the test (it then resets the counters).
/// </summary>
public enum IsFirst
{
    YES
}
