using System;

/// <summary>
/// An item; useID is the gift (giftTemplateVO) that using it opens.
/// </summary>
[Serializable]
public class ItemTemplateVO
{
    public int ID;
    public int useID;
}
