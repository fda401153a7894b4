using UnityEngine;

/// <summary>
/// A scene object that casts its skill: on click for a clickable one, by its trigger for a passive one.
/// </summary>
public class InteractiveAI : ActorAIBase
{
    public void Init(int id)
    {
        InitData(id);
        actorInfoBackUp.myId = actorInfo.myId = id;
        actorInfoBackUp.maxHp = actorInfo.maxHp = actorInfoBackUp.curHp = actorInfo.curHp = 1;
        actorInfoBackUp.camp = actorInfo.camp = CampType.CampPlayer;
        isCampHero = true;
        skillAI = gameObject.GetComponent<SkillAIInteractive>();
        if (skillAI == null)
        {
            skillAI = gameObject.AddComponent<SkillAIInteractive>();
        }
        skillAI.InitSkillData(this);
        buffManager.InitBuffMgr(this);
        SceneInteractiveTemplateVO template = StaticDataCenter.GetSceneInteractiveTemplate(id);
        LoadActorAsset(template != null ? template.model : 0);
    }

    protected override void InitAtt()
    {
        base.InitAtt();
        ChangeState(ActorStatus.TriggerReady);
    }

    public void StartBattle()
    {
        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always);
    }

    /// <summary>
    /// The player's click on the object casts its skill where it stands.
    /// </summary>
    private void OnClick()
    {
        skillAI.CastActiveSkill(transform.position);
    }
}
