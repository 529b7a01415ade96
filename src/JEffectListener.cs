/// <summary>
/// Told when an effect it listens to stops; command is what stopped it ("end" when the effect ran
/// its course, "remove" from EffectManager.RemoveEffect, or the caller's own command).
/// </summary>
public interface JEffectListener
{
    bool onEffectStop(JEffect jeffect, string command);
}
