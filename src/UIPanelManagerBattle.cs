/// <summary>
/// The panels of the Battle screens.
/// </summary>
public class UIPanelManagerBattle : UIPanelManagerBase
{
    private static UIPanelManagerBattle instance;

    public static UIPanelManagerBattle GetInstance()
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
    }
}
