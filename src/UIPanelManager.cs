/// <summary>
/// A panel manager of which the game has one: GetInstance finds it, SetUIActive shows or hides all its panels.
/// </summary>
public class UIPanelManager<T> : UIPanelManagerBase where T : UIPanelManager<T>
{
    private static T instance;

    public static T GetInstance()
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

    protected virtual void Awake()
    {
        instance = (T)this;
    }
}
