/// <summary>
/// The ten item draws' card.
/// </summary>
public class UIRecruitUseItemTen : UIRecruitUseItem
{
}
