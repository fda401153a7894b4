/// <summary>
/// The panels of the Warhighest screens.
/// </summary>
public class UIPanelManagerWarhighest : UIPanelManagerBase
{
    private static UIPanelManagerWarhighest instance;

    public static UIPanelManagerWarhighest GetInstance()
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
