/*
 * Base class for platform SDK adapters. It holds shared session and status fields that callback
 * handlers write, such as isInit and sessionStr, and virtual hooks for init, login, pay and logout
 * whose defaults do nothing. Subclasses override only the hooks their SDK uses. The state getters
 * just return the flags, so a platform that never sets them reports false.
 */
using CallaTor.PX;
/// <summary>
/// 各个SDK的抽象类
/// </summary>
public class BasePlatform 
{
    /// <summary>
    /// The version defaults to "0" until a platform assigns its own.
    /// </summary>
    public string sdkVersion = "0";  //SDK版本号

    public string loginMethod;  //登录接口方法

    public string payMethod;        //支付接口方法

    public string userName = string.Empty;      //用户名

    public string sessionStr = string.Empty;            // 会话

    public string UIN = string.Empty;                   //登陆UIN

    public string Externs = string.Empty;               // 扩展字段

    /// <summary>
    /// The status flags start false, and this class never changes them; only outside writes or
    /// overrides do.
    /// </summary>
    public bool isLogin = false;   // 登录状态

    public bool isInit = false;    // 初始化状态

    public bool isExit = false;    // 退出状态

    public bool IsSwitchAccount = false; //切换账号状态

    ///<summary>
    ///平台初始化
    ///</summary>
    public virtual void pxPlatformInit() { }

    ///<summary>
    /// 平台登录
    ///</summary>
    public virtual void pxPlatformLogin() { }

    ///<summary>
    ///平台显示中心 
    ///</summary>
    public virtual void pxPlatformCenter() { }

    ///<summary>
    ///平台退出
    ///</summary>
    public virtual void pxPlatformLogout() { }

    //<summary>
    //平台获取ID
    //</summary>
    public virtual void pxPlatformUserID() { }

    ///<summary>
    ///平台获取用户名
    ///</summary>
    public virtual void pxPlatformUserName() { }

    ///<summary>
    ///平台是否登陆
    ///</summary>
    public virtual void pxPlatformIsLog() { }

    ///<summary>
    /// 平台支付人民币
    ///</summary>
    public virtual void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle,
        string paramRoleId, int zoneID,
        string productID, int awardYuanBao, int monthCard) { }

    
    ///<summary>
    /// 获得初始化状态
    ///</summary>
    public virtual bool GetInitState()
    {
       return isInit;
    }

    ///<summary>
    /// 获得登录状态
    ///</summary>
    public virtual bool GetLoginState()
    {
        return isLogin;
    }

    ///<summary>
    ///主动调用用户中心
    ///</summary>
    public virtual bool GetCheckLogin()
    {
        // The base returns false; only an override can report true.
        return false;
    }


    ///<summary>
    /// 获得退出状态
    ///</summary>
    public virtual bool GetExitState()
    {
       return isExit;
    }

    //
    //数数分析保存玩家信息保包括   保存玩家名字， 等级，区服      回调方法
    //
    public virtual void pxSaveRoleInfo()
    {
       
    }
    // 用来退出平台
    // 用于sdk退出平台  退出到SDKStart界面
    public virtual void pxPlatformLogoff()
    {

    }

    /// <summary>
    /// 返回
    /// </summary>
    /// <returns></returns>
    public virtual string GetCommentUrlInDiffSDK()
    {
        // Empty means this platform supplies no URL; the Google Play adapter returns a fixed one.
        return string.Empty;
    }
    //验证
    public virtual void pxUserLoginCenterServer()
    {
    }


}
