/// <summary>
/// The panels of the MainCity screens.
/// </summary>
public class UIPanelManagerMainCity : UIPanelManagerBase
{
    private static UIPanelManagerMainCity instance;

    public static UIPanelManagerMainCity GetInstance()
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
