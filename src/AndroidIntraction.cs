using UnityEngine;

/// <summary>
/// Calls into the app's own Java side.
/// </summary>
public static class AndroidIntraction
{
    private const string JAVA_CLASS = "com.dratavo.fblx.AndroidIntraction";

    public static string getMacAddress()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS))
        {
            return jc.CallStatic<string>("getMacAddress");
        }
    }
}
