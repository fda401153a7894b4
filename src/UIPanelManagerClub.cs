/// <summary>
/// The panels of the Club screens.
/// </summary>
public class UIPanelManagerClub : UIPanelManagerBase
{
    private static UIPanelManagerClub instance;

    public static UIPanelManagerClub GetInstance()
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
