/*
 * Holds the effects playing in a battle. StopAllEffect walks a snapshot so Stop may change the
 * list, and DestroyAllEffect stops them all before clearing.
 */
using System.Collections.Generic;

/// <summary>
/// The effects playing in the battle.
/// </summary>
public static class EffectPoolManager
{
    public static List<EffectData> effects = new List<EffectData>();

    public static void StopAllEffect()
    {
        foreach (EffectData effect in effects.ToArray())
        {
            effect.Stop();
        }
    }

    public static void DestroyAllEffect()
    {
        StopAllEffect();
        effects.Clear();
    }
}
