/// <summary>
/// Function ids, as the opened-function list and NewFunctionTemplateVO number them.
/// </summary>
public enum EmFunctionID
{
    Hero = 2,
    EquipmentStrengthen = 4,
    GodClub = 6,
    LookForGod = 9,
    InfiniteTower = 13,
    Warhighest = 15,
}
