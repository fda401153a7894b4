/// <summary>
/// Picks the SDK controller for Main.platformType.
/// </summary>
public class PlatformManager
{
    private static PlatformManager instance;

    private BasePlatform controller;

    public static PlatformManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PlatformManager();
        }
        return instance;
    }

    public BasePlatform GetCurrentPlatformController()
    {
        return controller;
    }
}
