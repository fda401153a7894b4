using UnityEngine;

/// <summary>
/// The level manager of a mass PvP battle, where both sides' heroes walk their paths and fight.
/// </summary>
public class LevelManagerMassPVP : LevelManagerBase
{
    public static LevelManagerMassPVP instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A skill's effect is shown above the darkened screen while the skill is cast.
    /// </summary>
    public void SetCastSkillEffects(Transform trans)
    {
        MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("CastSkillPlayer"));
    }
}
