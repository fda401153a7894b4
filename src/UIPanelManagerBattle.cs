/// <summary>
/// The panels of the Battle screens.
/// </summary>
public class UIPanelManagerBattle : UIPanelManager<UIPanelManagerBattle>
{
}
