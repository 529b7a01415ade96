using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the running effects and advances each of them once a frame (GameMain calls ProcessEffects).
/// </summary>
public class EffectManager : Singleton<EffectManager>
{
    private readonly List<JEffect> effects = new List<JEffect>();

    /// <summary>
    /// Puts a new effect T on target; the caller sets it up with its Init.
    /// </summary>
    public T AddEffect<T>(GameObject target) where T : JEffect
    {
        T effect = target.AddComponent<T>();
        effects.Add(effect);
        return effect;
    }

    /// <summary>
    /// Stops the target's effects of that name.
    /// </summary>
    public void RemoveEffect(GameObject target, string name)
    {
        foreach (JEffect effect in GetEffectList(target))
        {
            if (effect.hasName(name))
            {
                effect.stop("remove");
            }
        }
    }

    /// <summary>
    /// A copy of the target's running effects (so they can be stopped while walking it).
    /// </summary>
    public List<JEffect> GetEffectList(GameObject target)
    {
        return effects.FindAll(e => e != null && e.gameObject == target);
    }

    /// <summary>
    /// Advances every running effect by this frame's time; effects whose object was destroyed are dropped.
    /// </summary>
    public void ProcessEffects()
    {
        effects.RemoveAll(e => e == null);
        foreach (JEffect effect in effects.ToArray())
        {
            if (effect != null)
            {
                effect.advance(Time.deltaTime);
            }
        }
    }

    internal void remove(JEffect effect)
    {
        effects.RemoveAll(e => ReferenceEquals(e, effect));
    }
}
