using System;

/// <summary>
/// A hero that a recruit pool can give, listed by the recruit preview; recruitType is a RecruitPreviewType.
/// </summary>
[Serializable]
public class RecruityPreviewTemplateVO
{
    public int ID;
    public int heroId;
    public int recruitType;
}
