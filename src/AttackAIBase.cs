using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bullet in flight: it flies from its shooter to its target (a Ground shot to the skill's point, a Penetrate
/// shot along its line) over the skill's fly time, or lands at once without one, and runs until it lands. A
/// normal attack's bullet deals the attack when it lands; a skill's plain shot leaves placement and damage to its
/// skill effect, and stays landed a frame so that the skill effect sees it land; a special shot deals the skill's
/// hit by the skill effect's own rules, to one target (MultiShot, Follow), to the next target in reach after each
/// hit up to targetNum (Bounce, ChainLightning), to every target on its line as it passes (Penetrate) or within
/// castRadius of where it lands (Ground).
/// </summary>
public class AttackAIBase : MonoBehaviour
{
    public bool isRunning;
    protected ActorAIBase shooter;
    protected ActorAIBase target;
    private SkillEffectAI skillEffect;
    private SkillSpecialEffect kind;
    private EffectData effect;
    private Vector3 startPos;
    private Vector3 endPos;
    private float flyTime;
    private float flyTimer;
    private List<ActorAIBase> hitList = new List<ActorAIBase>();

    public void Shoot(EffectData effect, ActorAIBase from, ActorAIBase to, SkillEffectAI skillEffect)
    {
        this.effect = effect;
        this.skillEffect = skillEffect;
        shooter = from;
        kind = skillEffect != null ? (SkillSpecialEffect)skillEffect.skillEffectTempVO.specialEffect : SkillSpecialEffect.None;
        flyTime = skillEffect != null ? StaticDataCenter.GetTime(skillEffect.skillCtrlTempVO.flyTime) : 0;
        FlyTo(from.transform.position, to);
        if (kind == SkillSpecialEffect.Ground)
        {
            endPos = skillEffect.posTarget;
        }
        else if (kind == SkillSpecialEffect.Penetrate)
        {
            // The line runs from the shooter through the target, castRadius long (to the target when 0).
            Vector3 line = endPos - startPos;
            line.y = 0;
            int length = skillEffect.skillEffectTempVO.castRadius;
            endPos = length > 0 ? startPos + line.normalized * length : endPos;
        }
    }

    protected void FlyTo(Vector3 start, ActorAIBase to)
    {
        startPos = start;
        endPos = to != null ? to.transform.position : start;
        target = to;
        flyTimer = 0;
        isRunning = true;
        transform.position = start;
    }

    void Update()
    {
        if (!isRunning)
        {
            // Only a plain shot stays after landing: it goes on the frame after.
            effect.Stop();
            return;
        }
        flyTimer += Time.deltaTime;
        float part = flyTime > 0 ? Mathf.Clamp01(flyTimer / flyTime) : 1;
        if (target != null && kind != SkillSpecialEffect.Ground && kind != SkillSpecialEffect.Penetrate)
        {
            endPos = target.transform.position;
        }
        transform.position = Vector3.Lerp(startPos, endPos, part);
        if (kind == SkillSpecialEffect.Penetrate)
        {
            HitOnLine(part);
        }
        if (part >= 1)
        {
            Land();
        }
    }

    private void Land()
    {
        isRunning = false;
        if (skillEffect == null)
        {
            target.CalculateAttackDamage(shooter, effect.effectID);
        }
        else if (kind == SkillSpecialEffect.None)
        {
            return;
        }
        else if (kind == SkillSpecialEffect.MultiShot || kind == SkillSpecialEffect.Follow)
        {
            Hit(target);
        }
        else if ((kind == SkillSpecialEffect.Bounce || kind == SkillSpecialEffect.ChainLightning) && target != null)
        {
            Hit(target);
            foreach (ActorAIBase next in Targets())
            {
                if (!Full() && !hitList.Contains(next) && InReach(target.transform.position, next))
                {
                    Jump(next);
                    return;
                }
            }
        }
        else if (kind == SkillSpecialEffect.Ground)
        {
            foreach (ActorAIBase actor in Targets())
            {
                if (InReach(endPos, actor))
                {
                    Hit(actor);
                }
            }
        }
        effect.Stop();
    }

    /// <summary>
    /// Flies on from the target just hit to the next one.
    /// </summary>
    protected virtual void Jump(ActorAIBase next)
    {
        FlyTo(target.transform.position, next);
    }

    /// <summary>
    /// The skill's targets, by its target type as the skill effect gathers them: heroes or enemies.
    /// </summary>
    private List<ActorAIBase> Targets()
    {
        SkillTargetType type = (SkillTargetType)skillEffect.skillEffectTempVO.targetType;
        bool heroes = type == SkillTargetType.SpecificHero || type == SkillTargetType.AllHero;
        return new List<ActorAIBase>(heroes ? shooter.GetHeroList() : shooter.GetEnemyList());
    }

    /// <summary>
    /// Within castRadius of a point, widened by the actor's collider; a zero radius reaches every actor, as the
    /// skill effect's circle does.
    /// </summary>
    private bool InReach(Vector3 center, ActorAIBase actor)
    {
        Vector3 offset = actor.transform.position - center;
        offset.y = 0;
        float radius = skillEffect.skillEffectTempVO.castRadius + actor.actorInfo.colliderRadius;
        return actor.IsAvaliable() && (skillEffect.skillEffectTempVO.castRadius == 0 || offset.sqrMagnitude <= radius * radius);
    }

    /// <summary>
    /// Hits every target the shot has passed on its line: as the skill effect's rectangle, castAngle wide and
    /// widened by the target's collider.
    /// </summary>
    private void HitOnLine(float part)
    {
        Vector3 line = endPos - startPos;
        line.y = 0;
        Vector3 forward = line.normalized;
        foreach (ActorAIBase actor in Targets())
        {
            Vector3 offset = actor.transform.position - startPos;
            offset.y = 0;
            float along = Vector3.Dot(offset, forward);
            float side = (offset - forward * along).magnitude;
            float collider = actor.actorInfo.colliderRadius;
            if (along >= -collider && along <= line.magnitude * part + collider
                && side <= (skillEffect.skillEffectTempVO.castAngle + collider) * 0.5f)
            {
                Hit(actor);
            }
        }
    }

    /// <summary>
    /// Deals the skill's hit to an actor once, up to targetNum actors (no limit when 0).
    /// </summary>
    private void Hit(ActorAIBase actor)
    {
        if (actor == null || !actor.IsAvaliable() || hitList.Contains(actor) || Full())
        {
            return;
        }
        hitList.Add(actor);
        skillEffect.CalculateSkillDamage(actor);
    }

    private bool Full()
    {
        int targetNum = skillEffect.skillEffectTempVO.targetNum;
        return targetNum > 0 && hitList.Count >= targetNum;
    }
}
