using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The buffs on one actor. Damage and cure buffs act on each tick, stun, silence and invisibility hold the actor
/// while they last, attribute buffs change its stats (from its base stats, so they come off cleanly), and
/// hurt, cure and counterattack buffs change what it takes. A buff stacks up to its table's stack.
/// </summary>
public class BuffManager
{
    private ActorAIBase owner;
    private List<BuffInfo> buffs = new List<BuffInfo>();

    public void InitBuffMgr(ActorAIBase actor)
    {
        owner = actor;
        ClearBuff();
    }

    public void ClearBuff()
    {
        bool hadAttribute = buffs.Exists(b => b.buffTempVO.type == (int)EBuffType.Attribute);
        buffs.Clear();
        if (hadAttribute)
        {
            ApplyAttributes();
        }
    }

    public void AddBuff(SkillEffectAI source)
    {
        BuffTemplateVO vo = BuffTemplateVODataCenter.GetTemplateVO(source.skillEffectTempVO.buffId, true);
        if (vo == null || owner == null || !owner.IsAlive())
        {
            return;
        }
        BuffInfo info = buffs.Find(b => b.buffTempVO.buffId == vo.buffId);
        if (info != null)
        {
            // A buff already on gets another stack, up to its limit, and starts over.
            info.stack = Mathf.Min(info.stack + 1, Mathf.Max(vo.stack, 1));
            info.skillEffectAISource = source;
            info.addTime = Time.time;
            info.tickCount = 0;
            info.started = false;
        }
        else
        {
            info = new BuffInfo(source, vo);
            buffs.Add(info);
        }
        TDDebug.LogSkill(owner.name + " gets buff " + vo.buffId + " x" + info.stack, DebugLevel.Info);
        EffectController.PlayEffect(vo.showId, owner, EffectPlayType.RELEASE);
    }

    /// <summary>
    /// Stacks of the buff on the actor, 0 when it has none.
    /// </summary>
    public int HasBuff(int buffId)
    {
        BuffInfo info = buffs.Find(b => b.buffTempVO.buffId == buffId);
        return info != null ? info.stack : 0;
    }

    /// <summary>
    /// A buff of the type that has not begun to act yet takes one hit for the actor and loses a stack.
    /// </summary>
    public bool ConsumeOneBuff(EBuffType type)
    {
        BuffInfo info = buffs.Find(b => b.buffTempVO.type == (int)type && !b.started);
        if (info == null)
        {
            return false;
        }
        if (--info.stack <= 0)
        {
            buffs.Remove(info);
        }
        return true;
    }

    public void UpdateBuffEffect()
    {
        for (int i = buffs.Count - 1; i >= 0 && i < buffs.Count; i--)
        {
            BuffInfo info = buffs[i];
            float elapsed = Time.time - info.addTime - StaticDataCenter.GetTime(info.buffTempVO.startTime);
            if (elapsed < 0)
            {
                continue;
            }
            if (!info.started)
            {
                info.started = true;
                Start(info);
            }
            int amount = Mathf.Max(info.buffTempVO.amount, 1);
            while (info.tickCount < amount && elapsed >= StaticDataCenter.GetTime(info.buffTempVO.interval * info.tickCount))
            {
                info.tickCount++;
                Tick(info);
            }
            if (elapsed >= info.Duration && buffs.Contains(info))
            {
                buffs.Remove(info);
                End(info);
            }
        }
    }

    private void Start(BuffInfo info)
    {
        switch ((EBuffType)info.buffTempVO.type)
        {
            case EBuffType.Dizziness:
                owner.BeDizziness(info.Duration);
                break;
            case EBuffType.Silence:
                owner.BeSilence(info.Duration);
                break;
            case EBuffType.Invisible:
                owner.SetInvisible(true, info.Duration);
                owner.UpdateHpSlider();
                break;
            case EBuffType.Attribute:
                ApplyAttributes();
                break;
        }
    }

    private void Tick(BuffInfo info)
    {
        float attack = (int)info.skillEffectAISource.myActor.actorInfo.attack;
        switch ((EBuffType)info.buffTempVO.type)
        {
            case EBuffType.Damage:
                owner.CalculateBuffDamage(info, info.Value(attack) * info.stack);
                break;
            case EBuffType.Cure:
                owner.CalculateBuffCure(info, info.Value(attack) * info.stack);
                break;
        }
    }

    private void End(BuffInfo info)
    {
        EffectController.PlayEffect(info.buffTempVO.showEndId, owner, EffectPlayType.RELEASE);
        if (info.buffTempVO.type == (int)EBuffType.Attribute)
        {
            ApplyAttributes();
        }
        else if (info.buffTempVO.type == (int)EBuffType.Invisible)
        {
            owner.SetInvisible(false);
            owner.UpdateHpSlider();
        }
    }

    /// <summary>
    /// The actor's stats: its base stats changed by every attribute buff that acts (the buff's attribute names
    /// the stat: 1 attack, 2 armor, 3 magic resistance, 4 move speed, 5 attack speed (a part of the base speed), 6 hit, 7 dodge, 8 crit).
    /// </summary>
    private void ApplyAttributes()
    {
        ActorInfo info = owner.actorInfo, baseInfo = owner.actorInfoBackUp;
        if (info == null || baseInfo == null)
        {
            return;
        }
        info.attack = (int)Modify(baseInfo.attack, 1);
        info.armor = (int)Modify(baseInfo.armor, 2);
        info.magicResistance = (int)Modify(baseInfo.magicResistance, 3);
        info.moveSpeed = Modify(baseInfo.moveSpeed, 4);
        info.attackCd = baseInfo.attackCd / Mathf.Max(Modify(1, 5), 0.1f);
        info.hit = (int)Modify(baseInfo.hit, 6);
        info.dodge = (int)Modify(baseInfo.dodge, 7);
        info.crit = (int)Modify(baseInfo.crit, 8);
    }

    private float Modify(float baseValue, int attribute)
    {
        float value = baseValue;
        foreach (BuffInfo buff in buffs)
        {
            if (buff.started && buff.buffTempVO.type == (int)EBuffType.Attribute && buff.buffTempVO.attribute == attribute)
            {
                value += buff.Value(baseValue) * buff.stack;
            }
        }
        return Mathf.Max(value, 0);
    }

    /// <summary>
    /// Damage of a kind taken, changed by the hurt buffs that act (attribute 0 changes every kind).
    /// </summary>
    public float ModifyHurt(AttackProperty property, float damage)
    {
        float modified = damage;
        foreach (BuffInfo buff in buffs)
        {
            if (buff.started && buff.buffTempVO.type == (int)EBuffType.HurtModify
                && (buff.buffTempVO.attribute == 0 || buff.buffTempVO.attribute == (int)property))
            {
                modified += buff.Value(damage) * buff.stack;
            }
        }
        return modified;
    }

    public float ModifyCure(float cure)
    {
        float modified = cure;
        foreach (BuffInfo buff in buffs)
        {
            if (buff.started && buff.buffTempVO.type == (int)EBuffType.CureModify)
            {
                modified += buff.Value(cure) * buff.stack;
            }
        }
        return modified;
    }

    /// <summary>
    /// A counterattack buff sends part of the damage taken back to the attacker.
    /// </summary>
    public void CheckCounterAttack(ActorAIBase from, float damage)
    {
        foreach (BuffInfo buff in buffs.ToArray())
        {
            if (buff.started && buff.buffTempVO.type == (int)EBuffType.CounterAttack && from != owner)
            {
                from.CalculateBuffDamage(buff, buff.Value(damage) * buff.stack);
            }
        }
    }
}
