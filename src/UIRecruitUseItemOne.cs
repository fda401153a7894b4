/// <summary>
/// The single item draw's upright card, the back of the flat one (UIRecruitPanel flips between them).
/// </summary>
public class UIRecruitUseItemOne : UIRecruitUseItem
{
}
