using UnityEngine;

/// <summary>
/// The "million" product screen; after its product is bought it switches to its status view.
/// </summary>
public class ScreenMillion : Screen
{
    public enum State
    {
        State
    }

    /// <summary>The view it was switched to; none until then.</summary>
    public State? state;

    public void ChangeState(State state)
    {
        this.state = state;
        Debug.Log("ScreenMillion state: " + state);
    }
}
