/// <summary>
/// Handles the role group's replies that change the screen.
/// </summary>
public static class RoleGCHandler
{
    public const int ENTER_CITY = 2;

    /// <summary>
    /// The role is loaded: the game leaves the login screens for the main city, and purchase receipts not yet
    /// confirmed are sent again.
    /// </summary>
    public static void GC_Loading_Role(int enterState)
    {
        Main.StartCityScene();
        if (GooglePlayCallback.instance != null)
        {
            GooglePlayCallback.instance.CheckRePay();
        }
        // OneStore's init answer sends again the receipts kept under the role: its SDK starts once the role is known.
        if (Main.platformType == EmPlatformType.PLATFORM_ONESTORE)
        {
            OneStoreGameSdk.initSDK(OneStoreConfig.Appid, OneStoreConfig.IsDebug);
        }
    }

    /// <summary>
    /// The guest account is now bound: 0 means the bind reward was given.
    /// </summary>
    public static void GC_Role_Bind(int result)
    {
        MUtils.ShowNotice(StormLocalization.Get(result == 0 ? "Bind_Account_Succ" : "Bind_Account_Fail"));
    }
}
