using UnityEngine;

/// <summary>
/// A played effect (nothing is drawn): it lives for its length, or until stopped when it loops; a flight carries
/// the bullet it shoots until the bullet lands.
/// </summary>
public class EffectData : MonoBehaviour
{
    public int effectID;

    /// <summary>
    /// Makes this flight the bullet of a normal attack (no skill effect) or of a skill's shot: a lightning chain
    /// for a ChainLightning skill.
    /// </summary>
    public AttackAIBase ShootBullet(ActorAIBase from, ActorAIBase to, SkillEffectAI skillEffect)
    {
        bool chain = skillEffect != null && skillEffect.skillEffectTempVO.specialEffect == (int)SkillSpecialEffect.ChainLightning;
        AttackAIBase bullet = chain ? gameObject.AddComponent<AttackLightningChainAI>() : gameObject.AddComponent<AttackAIBase>();
        bullet.Shoot(this, from, to, skillEffect);
        return bullet;
    }

    public void Stop()
    {
        EffectPoolManager.effects.Remove(this);
        Destroy(gameObject);
    }

    /// <summary>
    /// Throws the effect off its actor (an escaping enemy's flash), to end where it is.
    /// </summary>
    public void Ejection()
    {
        transform.parent = null;
        Destroy(gameObject, 1f);
    }

    void OnDestroy()
    {
        EffectPoolManager.effects.Remove(this);
    }
}
