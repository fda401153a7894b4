using UnityEngine;

/// <summary>
/// Picks the SDK controller for Main.platformType, starts it, and puts the platform's callback components on the
/// object that the SDK's Java side sends its results to (UnitySendMessage).
/// </summary>
public class PlatformManager
{
    /// <summary>
    /// The name of the object the Java side calls back.
    /// </summary>
    public const string CALLBACK_OBJECT = "PlatformCallback";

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

    /// <summary>
    /// Platforms with no controller of their own (Tencent, ZhangQu) get the base one, which does nothing itself but
    /// lets their login buttons run. The App Store has none: its purchases go through AppStoreGameSDK.
    /// </summary>
    public void Init()
    {
        GameObject callbackObject = new GameObject(CALLBACK_OBJECT);
        Object.DontDestroyOnLoad(callbackObject);
        switch (Main.platformType)
        {
            case EmPlatformType.PLATFORM_GOOGLEPLAY:
                controller = new GooglePlayAndroidSDK();
                callbackObject.AddComponent<GooglePlayCallback>();
                break;
            case EmPlatformType.PLATFORM_ONESTORE:
                controller = new OneStoreAndroidSDK();
                callbackObject.AddComponent<OneStoreCallbackMessage>();
                if (Config.USE_TEST_RECHARGE)
                {
                    callbackObject.AddComponent<OneStoreIapManager>();
                }
                break;
            case EmPlatformType.PLATFORM_BAIDU:
                controller = new BaiduAndroidSDK();
                callbackObject.AddComponent<BaiduCallbackMessage>();
                break;
            case EmPlatformType.PLATFORM_QIHOO:
                controller = new QihooAndroidSDK();
                callbackObject.AddComponent<QihooCallbackMessage>();
                break;
            case EmPlatformType.PLATFORM_XIAOMI:
                controller = new RealXiaoMiAndroidSDK();
                callbackObject.AddComponent<RealXiaoMiCallbackMessage>();
                break;
            case EmPlatformType.PLATFORM_HW:
                controller = new HWAndroidSDK();
                callbackObject.AddComponent<HWCallbackMessage>();
                break;
            case EmPlatformType.PLATFORM_TENCENT:
            case EmPlatformType.PLATFORM_ZHANGQU:
                controller = new BasePlatform();
                break;
        }
        if (Config.USE_TEST_RECHARGE)
        {
            callbackObject.AddComponent<AsUnity>();
        }
        if (controller != null)
        {
            controller.pxPlatformInit();
        }
    }

    public BasePlatform GetCurrentPlatformController()
    {
        return controller;
    }
}
