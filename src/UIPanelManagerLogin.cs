/// <summary>
/// The panels of the Login screens, shown one at a time.
/// </summary>
public class UIPanelManagerLogin : UIPanelManager<UIPanelManagerLogin>
{
    protected override void Awake()
    {
        base.Awake();
        onePanelAtATime = true;
    }
}
