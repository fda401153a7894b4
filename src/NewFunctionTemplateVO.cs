using System;

/// <summary>
/// A function that opens as the role advances; clickTips is the localisation key of the notice shown while it is
/// closed.
/// </summary>
[Serializable]
public class NewFunctionTemplateVO
{
    public int ID;
    public string clickTips;
}
