/// <summary>
/// The ten diamond draws' card.
/// </summary>
public class UIRecruitUseDiamondTen : UIRecruitUseDiamond
{
}
