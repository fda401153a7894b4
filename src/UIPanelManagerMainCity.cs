/// <summary>
/// The panels of the MainCity screens.
/// </summary>
public class UIPanelManagerMainCity : UIPanelManager<UIPanelManagerMainCity>
{
}
