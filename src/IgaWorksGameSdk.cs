/*
 * Keeps one lazily created instance that forwards purchase reports, the user id and live-ops push
 * and popup commands to a native Java class through one shared bridge. BuySuccess turns a store
 * product id into a localized name before calling Buy. Most live-ops calls need a non-empty login
 * account and isInited true, while the two destroy calls check only isInited.
 */
using UnityEngine;

public class IgaWorksGameSdk
{
	private static IgaWorksGameSdk _instance = null;

    /// <summary>
    /// All methods send their calls through this one bridge, created when the class is first used.
    /// </summary>
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.igaworks.IGAWorksIPA");

    public bool isInited;

    public static IgaWorksGameSdk GetInstance() {
        // Creates the instance on the first call and returns that same instance on every later
        // call.
        if (_instance == null)
        {
            _instance = new IgaWorksGameSdk();
        }
        return _instance;
    }
    //回调方法
    void BuySuccess(string productId)
    {
        ChargeTemplateVO[] Vos = ChargeTemplateVODataCenter.instance.array;
        // Reports only the first template whose appstoreType equals productId. For example, a
        // match with ID 5 sends the text for key igawork_recharge_5, and no match sends nothing.
        for (int i = 0; i < Vos.Length; i++)
        {
            if (productId == Vos[i].appstoreType)
            {
                string str = StormLocalization.Get("igawork_recharge_" + Vos[i].ID);
                Buy(str);
                return;
            }
        }
    }
    /// <summary>
    /// 购买・付费
    /// </summary>
    public void Buy(string name) {
        bridge.CallMethodReturnVoid("Buy", name);
    }

    
    /// <summary>
    /// 设置用户uuid
    /// </summary>
    public void SetUserId() {
        // With an empty login account an error is logged and no id is sent.
        if (string.IsNullOrEmpty(LoginManager.loginAccount))
        {
            Debug.LogError("第一次登陆 login account 为空");
            return;
        }
        bridge.CallMethodReturnVoid("SetUserId", LoginManager.loginAccount);
    }

    public void LiveOpsInitPush() {
        if (string.IsNullOrEmpty(LoginManager.loginAccount))
        {
            Debug.LogError("第一次登陆 login account 为空");
            return;
        }
        // When isInited is false the call is skipped without any log, unlike the empty-account
        // case.
        if (isInited)
        {
            bridge.CallMethodReturnVoid("LiveOpsInitPush");
        }
    }

    public void LiveOpsPopupGetPopups() {
        if (string.IsNullOrEmpty(LoginManager.loginAccount))
        {
            Debug.LogError("第一次登陆 login account 为空");
            return;
        }
        if (isInited)
        {
            bridge.CallMethodReturnVoid("LiveOpsPopupGetPopups");
        }
    }

    public void LiveOpsPopupShowPopups(string popupStr)
    {
        if (string.IsNullOrEmpty(LoginManager.loginAccount))
        {
            Debug.LogError("第一次登陆 login account 为空");
            return;
        }
        if (isInited)
        {
            bridge.CallMethodReturnVoid("LiveOpsPopupShowPopups", popupStr);
        }
    }

    public void LiveOpsPopupDestroyPopup()
    {
        // Only isInited is checked here, not the login account.
        if (isInited)
        {
            bridge.CallMethodReturnVoid("LiveOpsPopupDestroyPopup");
        }
    }

    public void LiveOpsPopupDestroyAllPopups() {
        if (isInited)
        {
            bridge.CallMethodReturnVoid("LiveOpsPopupDestroyAllPopups");
        }
    }
}
