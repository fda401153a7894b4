using System;

/// <summary>
/// A hero's role as the recruit result tells it: localisation keys of its name, place in the line-up, core
/// skill and its tip, the level that unlocks it and a hint.
/// </summary>
[Serializable]
public class HeroLocationTemplateVO
{
    public int heroID;
    public string nameType;
    public string heroLocationID;
    public string coreSkillsID;
    public string coreSkillsTipsID;
    public string unlockLvID;
    public string heroTipsID;
}
