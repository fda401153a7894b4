/// <summary>
/// Currencies by coin template id: 1 gold and 2 diamonds are shown on their own; the others can fill the currency
/// bar's third slot.
/// </summary>
public enum EItemType
{
    Essence = 3,
    ClubContribute = 4,
    GoldPetScore = 5,
}
