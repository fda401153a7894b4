/// <summary>
/// The platform a build is for (Main.platformType), which picks the SDK the client talks to.
/// </summary>
public class EmPlatformType
{
    public const int PLATFORM_APPSTORE = 8;
    public const int PLATFORM_GOOGLEPLAY = 21;
    public const int PLATFORM_ZHANGQU = 24;
}
