/*
 * Gathers static settings: an enum of mark point codes, bool switches, URL format strings and two
 * int limits. Every URL string is a composite format whose {n} placeholders are filled by
 * position. A caller must therefore pass its arguments in the exact order the placeholders are
 * numbered.
 */
using UnityEngine;

public class Config {

	/// <summary>
	/// The codes rise in the order they are declared, mostly in steps of 100. LoadVersionFileEnd at
	/// 100350 is the exception; it sits between its start code 100300 and CheckResource at 100400.
	/// Any new code should keep this ordering and must not reuse an existing value.
	/// </summary>
	public enum EmMarkPoint
	{
		//重要算点
		OpenGame			= 100100,   //开启游戏
		/// <summary>
		/// Both the values and the names are kept; a value is only meaningful to whatever code
		/// receives it.
		/// </summary>
		CheckUpdateAPPVersion=100200,//检查APP版本  并且尝试自动切换APK
		LoadVersionFileStart=100300, //读取VersionFileStart{
		/// <summary>
		/// This end code pairs with the start code just above it.
		/// </summary>
		LoadVersionFileEnd	=100350, //读取VersionFileEnd}
		CheckResource		=100400,//检查更新
		DownloadRes			=100500,//下载资源
		AfterDownLoad		=100600,//更新完相差文件
		/// <summary>
		/// Start and end codes for the center server connection: 100700 and 100800.
		/// </summary>
		ConnectCenterServerStart=100700,//连接中心服
		ConnectCenterServerEnd=100800,//连接中心服
		InitializeData		=100900,//初始化数据
		ShowLoginUI			=101000,//显示LoginUI

		ClickQuickLogin     =101100,//点击快速登陆按钮
		ClickAccountLogin   =101200,//点击账号登陆按钮

		ClickQuickLoginToRegister=101300,//从快速登陆界面点击注册按钮注册
		ClickQuickLoginToContinue=101400,//从快速登陆界面点击继续游戏按钮注册

		ClickAccountUI_Login      =101500,//从账号登陆界面点击登陆按钮
		/// <summary>
		/// Each action here has a second code, ending in _successSend, whose value is 100 above the
		/// click code.
		/// </summary>
		ClickAccountUI_Login_successSend=101600,//登陆成功后回到账号登陆界面点击登陆按钮
		
		ClickAccountUI_PhoneRegist=101700,//从账号登陆界面点击手机号注册
		ClickAccountUI_PhoneRegist_successSend=101800,//手机注册成功
		
		ClickAccountUI_AccountRegist=101900,//从账号登陆界面点击账号注册
		ClickAccountUI_AccountRegist_successSend=102000,//账号注册成功

		/// <summary>
		/// Paired outcome codes: one for success, one for failure.
		/// </summary>
		loginCenterServerOK=102100, //连接中心服成功
		loginCenterServerFail=102200, //连接中心服失败

		/// <summary>
		/// An open and a close code, one for each direction.
		/// </summary>
		OpenAnnouncement=102300,	//打开公告
		CloseAnnouncement=102400,	//关闭公告

		ClickEnterGame=102500,	//点击进入游戏
		enterGameServerOK=102600,	//进入游戏服成功
		/// <summary>
		/// The last value; it has no trailing comma.
		/// </summary>
		enterGameServerFail=102700	//进入游戏服失败
	}

	/// <summary>
	/// This and the other bool switches below are static but not readonly, so any code can change
	/// them at runtime. ANALYSIS_NET_MESSAGE_ORDERLY is readonly and cannot be changed that way.
	/// </summary>
	public static bool useNewLoginUI=false; //新登陆界面
	
	/// <summary>
	/// As its own comment says, true means version data is requested from the center server.
	/// </summary>
	public static bool CHECKUPDATEWITHSERVER=true; //是否与中心服务器请求版本数据

	public static bool HD_VERSION=true; //首包版本号

	/// <summary>
	/// Starts false, so it stays off unless code sets it.
	/// </summary>
	public static bool OpenBugly=false;
	
	/// <summary>
	/// Starts true, which enables test orders as its comment says.
	/// </summary>
	public static bool USE_TEST_RECHARGE=true; // 是否启用Test订单
	
	//找回密码
	public static string FindPasswordUrl="/findPassWord.py?userName={0}&bindPhone={1}&identifyCode={2}&gameCode={3}&safeMd5={4}";
	//找回密码 获取验证码
	public static string FindPasswordVarifyCodeUrl="/findPassWordFetchIdentifyCode.py?userName={0}&bindPhone={1}&gameCode={2}&safeMd5={3}";
	//账号密码登陆
	public static string LoginCenterServerUrl="/login.py?userName={0}&passWord={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
	//手机注册：验证码
	public static string RegistVarifyCodeUrl="/registerFetchIdentifyCode.py?bindPhone={0}&gameCode={1}&safeMd5={2}";
	//手机注册
	public static string PhoneRegisterIrl="/phoneRegister.py?bindPhone={0}&identifyCode={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
	
	//新手机注册
	public static string newPhoneRegisterUrl="/newPhoneRegister.py?bindPhone={0}&passWord={1}&identifyCode={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";
	//普通账户注册
	public static string NormalRegistUrl="/registered.py?userName={0}&passWord={1}&confirmPassWord={2}&gameCode={3}&safeMd5={4}&bindPhone={5}&serverShowEnum=2";

	//SDK账号登录
	public static string SDKLoginServerUrl="{0}?sdkUin={1}&sdkToken={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";
	//客户端快速取得账号
	public static string QuickerLoginServerUrl="newQuickerData.py?IDFA={0}&IDFV={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
	//激活
	public static string ActiveGameMarkPointUrl="activeIDFA.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&safeMd5={13}";
	//游戏服用UID登陆
	public static string LoginGameServerUrl="http://{0}:{1}/checkLogin?uid={2}&usercode={3}&serviceId={4}&appId={5}&sdkEnum={6}&adSpreadChannel={7}&appType={8}&deviceIDFA={9}&deviceIDFV={10}&deviceIMEI={11}&deviceMac={12}&deviceModel={13}&deviceOS={14}&clientVersion={15}";
	//找游戏服发包
	public static string GameServerSendMsgUrl="http://{0}:{1}/hr?uid={2}";
	
	//发游戏exception信息到监控服
	public static string ExceptionMarkUrl="{0}/exceptionInfo.py?gameCode={1}&deviceCode={2}&roleId={3}&roleName={4}&exceptionInfo={5}&exceptionLv={6}&version={7}&platform={8}&device={9}&serverId={10}";
	/// <summary>
	/// Takes fourteen placeholders, {0} to {13}, matching ActiveGameMarkPointUrl except that the
	/// last one is monitorPoint, not safeMd5. Passing fewer arguments than {13} needs makes
	/// string.Format throw.
	/// </summary>
	public static string StartGameMarkPointUrl="flowUser.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&monitorPoint={13}";
	
	/// <summary>
	/// {0} comes first, so the caller supplies the leading part of the address, as with
	/// ExceptionMarkUrl. The placeholders then run in order up to {13}, finalTime.
	/// </summary>
	public static string MsgHandleTimeUrl="{0}/clientTimeout.py?gameCode={1}&serverId={2}&humanId={3}&version={4}&serialId={5}&msgId={6}&costTime={7}&sendTime={8}&recvTime={9}&minCostTime={10}&sendTimes={11}&uniqueId={12}&finalTime={13}";



	// 是否开启 网络包监控
	public static readonly bool ANALYSIS_NET_MESSAGE_ORDERLY=false;

	/// <summary>
	/// Both limits are plain ints with no unit given here, and either can be changed at runtime.
	/// </summary>
	public static int limitMemory=600;
	public static int limitProcessorCount=2;
}
