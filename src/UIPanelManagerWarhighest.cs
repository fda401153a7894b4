/// <summary>
/// The panels of the Warhighest screens.
/// </summary>
public class UIPanelManagerWarhighest : UIPanelManager<UIPanelManagerWarhighest>
{
}
