using System;

/// <summary>
/// What a VIP level allows; a row's ID is the VIP level plus one. buyDailyInstance is how many daily challenges
/// may be bought a day.
/// </summary>
[Serializable]
public class VipPrivilegeTemplateVO
{
    public int ID;
    public int buyDailyInstance;
}
