using UnityEngine;

/// <summary>
/// A buff on an actor: the skill effect that put it there, its table row, its stacks, and its timing (it starts
/// startTime ms after it was put on, then acts every interval ms, amount times).
/// </summary>
public class BuffInfo
{
    public SkillEffectAI skillEffectAISource;
    public BuffTemplateVO buffTempVO;
    public int stack = 1;
    public float addTime;
    public int tickCount;
    public bool started;

    public BuffInfo(SkillEffectAI source, BuffTemplateVO vo)
    {
        skillEffectAISource = source;
        buffTempVO = vo;
        addTime = Time.time;
    }

    /// <summary>
    /// How long the buff acts once started, in seconds.
    /// </summary>
    public float Duration
    {
        get { return StaticDataCenter.GetTime(buffTempVO.interval * Mathf.Max(buffTempVO.amount, 1)); }
    }

    /// <summary>
    /// The buff's value for one stack, from the attack of the actor that put it on.
    /// </summary>
    public float Value(float baseValue)
    {
        return baseValue * StaticDataCenter.GetPercent(buffTempVO.percentValue) + buffTempVO.numberValue;
    }

    public void ReportHit(int value)
    {
        skillEffectAISource.ReportHit(false, false, value);
    }

    public void ReportCure(int value)
    {
        skillEffectAISource.ReportHit(false, false, value);
    }

    /// <summary>
    /// The buff's text for a skill's tip, with its value for the given attack.
    /// </summary>
    public static string BuffTip(BuffTemplateVO buffVO, int attack)
    {
        if (buffVO == null)
        {
            return string.Empty;
        }
        int value = (int)(attack * StaticDataCenter.GetPercent(buffVO.percentValue) + buffVO.numberValue);
        return string.Format(StormLocalization.Get(buffVO.descId), value);
    }
}
