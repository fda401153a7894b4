/*
 * Each method calls one static method of a single Android Java class by name, opening a new
 * AndroidJavaClass for that call and disposing of it through using.
 */
using UnityEngine;

/// <summary>
/// Calls into the ZhangQu SDK's Java side (platform PLATFORM_ZHANGQU).
/// </summary>
public static class ZhangQuGameSdk
{
    private const string JAVA_CLASS = "com.dratavo.fblx.zhangqu.ZhangQuGameSdk";

    public static string getServiceId()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS))
        {
            return jc.CallStatic<string>("getServiceId");
        }
    }

    /// <summary>
    /// The Java side's answer comes back as a string rather than a bool, so callers compare the
    /// text themselves.
    /// </summary>
    public static string isopenSwitchAccountSupport()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS))
        {
            return jc.CallStatic<string>("isopenSwitchAccountSupport");
        }
    }

    public static void openSwitchAccount()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS))
        {
            jc.CallStatic("openSwitchAccount");
        }
    }
}
