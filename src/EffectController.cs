using UnityEngine;

/// <summary>
/// Plays effects by id (nothing is drawn). A release or placement gives an effect object that lives for its
/// table length (totalLen frames), one second without a row, or until stopped when it is placed without a row;
/// a flight whose row names one gives an effect that lives until its bullet lands (else none, so a shot lands at
/// once); hit effects give none, so a hit falls back to the default effect.
/// </summary>
public static class EffectController
{
    public static EffectData PlayEffect(int effectID, ActorAIBase actor, EffectPlayType type = EffectPlayType.RELEASE)
    {
        if (effectID <= 0 || actor == null || (type == EffectPlayType.FLIGHT ? !Flies(effectID)
            : type != EffectPlayType.RELEASE && type != EffectPlayType.PLACEMENT))
        {
            return null;
        }
        EffectData effect = Create(effectID, actor.transform.position, actor.transform.rotation, type);
        if (type != EffectPlayType.FLIGHT)
        {
            effect.transform.parent = actor.transform;
        }
        return effect;
    }

    public static EffectData PlayEffectRelease(int effectID, Vector3 pos)
    {
        return effectID > 0 ? Create(effectID, pos, Quaternion.identity, EffectPlayType.RELEASE) : null;
    }

    public static EffectData PlayEffectPlace(int effectID, Vector3 pos, Quaternion rotation)
    {
        return effectID > 0 ? Create(effectID, pos, rotation, EffectPlayType.PLACEMENT) : null;
    }

    public static EffectData PlayEffectFly(int effectID, Vector3 pos)
    {
        return Flies(effectID) ? Create(effectID, pos, Quaternion.identity, EffectPlayType.FLIGHT) : null;
    }

    private static bool Flies(int effectID)
    {
        EffectTemplateVO vo = TemplateVODataCenter<EffectTemplateVO>.GetTemplateVO(effectID, false);
        return vo != null && !string.IsNullOrEmpty(vo.flight);
    }

    /// <summary>
    /// Effects need no files, so an actor's effects count as loaded at once.
    /// </summary>
    public static void PreloadEffect(ActorAIBase actor, int effectID)
    {
    }

    private static EffectData Create(int effectID, Vector3 pos, Quaternion rotation, EffectPlayType type)
    {
        GameObject go = new GameObject("effect_" + effectID);
        go.layer = LayerMask.NameToLayer("Effect");
        go.transform.position = pos;
        go.transform.rotation = rotation;
        EffectData effect = go.AddComponent<EffectData>();
        effect.effectID = effectID;
        EffectPoolManager.effects.Add(effect);
        EffectTemplateVO vo = TemplateVODataCenter<EffectTemplateVO>.GetTemplateVO(effectID, false);
        float life = type == EffectPlayType.FLIGHT ? 0 : vo != null ? StaticDataCenter.GetFrameTime(vo.totalLen) : (type == EffectPlayType.PLACEMENT ? 0 : 1f);
        if (life > 0)
        {
            Object.Destroy(go, life);
        }
        return effect;
    }
}
