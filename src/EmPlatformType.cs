/// <summary>
/// The platform a build is for (Main.platformType), which picks the SDK the client talks to.
/// </summary>
public class EmPlatformType
{
    public const int PLATFORM_APPSTORE = 8;
    public const int PLATFORM_BAIDU = 11;
    public const int PLATFORM_QIHOO = 12;
    public const int PLATFORM_XIAOMI = 13;
    public const int PLATFORM_HW = 14;
    public const int PLATFORM_TENCENT = 15;
    public const int PLATFORM_GOOGLEPLAY = 21;
    public const int PLATFORM_ONESTORE = 22;
    public const int PLATFORM_ZHANGQU = 24;
}
