/// <summary>
/// The sign-in screen.
/// </summary>
public class SignInPanel : UIPanelCtrlBase
{
    public static SignInPanel instance;

    void Awake()
    {
        instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        SignInLogic.OnPanelOpened();
    }

    public void RefreshPanel()
    {
    }

    public void OnSignInSucceed(SignInInfo info)
    {
    }
}
