using UnityEngine;

/// <summary>
/// The "million" product screen; after its product is bought it switches to its status view.
/// </summary>
public class ScreenMillion : Screen
{
    public enum State
    {
        NONE,
        State
    }

    public State state { get; private set; }

    public void ChangeState(State state)
    {
        this.state = state;
        Debug.Log("ScreenMillion state: " + state);
    }
}
