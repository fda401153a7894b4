using UnityEngine;

/// <summary>
/// Calls into the Tencent SDK's Java side: login("0") is QQ, login("1") WeChat.
/// </summary>
public static class TencentGameSdk
{
    private const string JAVA_CLASS = "com.dratavo.fblx.tencent.TencentGameSdk";

    public static void login(string channel)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS))
        {
            jc.CallStatic("login", channel);
        }
    }
}
