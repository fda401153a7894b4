using System;

/// <summary>
/// One step of the diamond recruit cycle: the nth diamond draw of a cycle takes its hero from box boxID
/// (BoxTemplateVO); the recruit screen shows the hero of row 1's box.
/// </summary>
[Serializable]
public class RecruitycleTemplateVO
{
    public int ID;
    public int boxID;
}
