using System;

/// <summary>
/// A currency: the localisation key of its name (typeID) and its icon.
/// </summary>
[Serializable]
public class coinTemplateVO
{
    public int id;
    public string typeID;
    public int iconID;
}
