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

    public void ChangeState(State state)
    {
        Debug.Log("ScreenMillion state: " + state);
    }
}
