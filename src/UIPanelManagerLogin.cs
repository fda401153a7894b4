/// <summary>
/// The panels of the Login screens.
/// </summary>
public class UIPanelManagerLogin : UIPanelManagerBase
{
    private static UIPanelManagerLogin instance;

    public static UIPanelManagerLogin GetInstance()
    {
        return instance;
    }

    public static void SetUIActive(bool active)
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(active);
        }
    }

    void Awake()
    {
        instance = this;
        onePanelAtATime = true;
    }
}
