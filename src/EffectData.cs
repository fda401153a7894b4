using UnityEngine;

/// <summary>
/// A played effect (nothing is drawn): it lives for its length, or until stopped when it loops. Bullets are not
/// flown, so a shot lands at once.
/// </summary>
public class EffectData : MonoBehaviour
{
    public int effectID;

    public AttackAIBase ShootBullet(ActorAIBase from, ActorAIBase to, SkillEffectAI skillEffect)
    {
        return null;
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
