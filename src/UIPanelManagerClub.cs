/// <summary>
/// The panels of the Club screens.
/// </summary>
public class UIPanelManagerClub : UIPanelManager<UIPanelManagerClub>
{
}
