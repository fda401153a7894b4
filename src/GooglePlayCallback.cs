/*
 * Receives Google Play purchase results on a Unity object, saves each successful receipt locally,
 * then posts it to the login server for verification. On a success reply the receipt is removed,
 * the order is recorded and the purchase is reported to the Facebook and IgaWorks SDKs; other
 * replies show a localized notice. CheckRePay resends the newest stored receipt and, after each
 * successful resend, the next one, so stored receipts drain one by one while replies keep
 * succeeding.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// GooglePlay 充值回调
/// </summary>
public class GooglePlayCallback : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it is null until this component has woken.
    /// </summary>
    public static GooglePlayCallback instance;

    private ChargeReceiptStorage receiptStorage = new ChargeReceiptStorage("googleplay");

    /// <summary>
    /// Server reply codes; a non-success name doubles as the localization key for the notice.
    /// </summary>
    enum EGooglePlayResult
    {

         GOOGLECHARGE_SUCC                = 8900 ,
	     GOOGLECHARGE_FAIL                = 8901,
	     GOOGLECHARGE_SIGNATURE_ERROR     = 8902,
	     GOOGLECHARGE_CHARGEORDERBEAN_ISNULL = 8903 
    }
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 查询重复充值
    /// </summary>
    public void CheckRePay()
    {
        int count = receiptStorage.GetReceiptCount();//有多少条充值凭证
        if (count > 0)
        {
            SendData(receiptStorage.GetReceiptFormLocal(count - 1),true);
        }
    }

    /// <summary>
    /// GooglePlay 支付结果回调
    /// </summary>
    /// <param name="data">正确情况 支付结果:充值凭证    其他情况只返回支付结果</param>
    public void OnGooglePlay_PayResult (string data)
    {
        // Expects "1:receipt" on success; any other first field counts as failure and only closes
        // the input panel.
        string[] datas = data.Split(':');
        if (datas[0] == "1")
        {
            // The receipt is saved before upload so CheckRePay can resend it if the request fails
            // or the app stops first.
            receiptStorage.AddReceiptToLocal(datas[1]);

            //上传充值信息到服务器
            SendData(datas[1],false);
           
        }
        else
        {
            ForceInputPanel.ShowForceInputPanel(false, null, false);
        }

    }

    private void SendData(string data,bool isRe = false)
    {
        string[] datas = data.Split('|');
        // A receipt must split on '|' into exactly ten fields, in the order of SendCodeToServer's
        // first ten parameters; anything else is skipped without a request.
        if (datas!=null&&datas.Length==10)
        {
            StartCoroutine(SendCodeToServer(
                                            datas[0],datas[1],
                                            datas[2],datas[3],datas[4],
                                            datas[5],datas[6],datas[7],
                                            datas[8],datas[9],data,isRe));
        }
    }

    /// <summary>
    /// 充值信息提交服务器
    /// </summary>
    /// <returns></returns>
    private IEnumerator SendCodeToServer(string transactionid, string inappDataSignature,
                                        string money, string orderID, string packageName,
                                        string productId, string purchaseTime, string purchaseState,
                                        string developerPayload, string purchaseToken,string reciptData ,bool isRe = false)
    {

        System.Text.StringBuilder strbld = new StringBuilder();
        strbld.AppendFormat("{0}chargeAndroidgoogle.py", DownloadManager.loginServerInfo);

        WWWForm form = new WWWForm();
        form.AddField("transactionid", transactionid);
        form.AddField("inappDataSignature", inappDataSignature);
        form.AddField("money", money);
        form.AddField("orderId", orderID);
        form.AddField("packageName", packageName);
        form.AddField("productId", productId);

        form.AddField("purchaseTime", purchaseTime);
        form.AddField("purchaseState", purchaseState);
        form.AddField("developerPayload", developerPayload);
        form.AddField("purchaseToken", purchaseToken);

        Debug.Log("WWWForm GooglePlay " + form.ToString());

        WWW www = new WWW(strbld.ToString(), form);
        yield return www;
        // The input panel is closed once the request finishes, whether it failed or not.
        ForceInputPanel.ShowForceInputPanel(false, null, false);
        if (www.error != null)
        {
            Debug.LogError("GooglePlay 请求失败 : orderId " + orderID + " productId " + productId + " packageName " + packageName);
        }
        else
        {
            Debug.Log("request ok : " + www.text);

            // The reply body must be a number; e.g. "8900" maps to GOOGLECHARGE_SUCC.
            EGooglePlayResult result = (EGooglePlayResult)int.Parse(www.text);

            if (result == EGooglePlayResult.GOOGLECHARGE_SUCC)
            {
                long _orderID = 0;
                 try
                {
                    // A transaction id that is not a number leaves the order id at 0.
                    _orderID = long.Parse(transactionid);
                }
                 catch
                 {

                 }

                RechargeManager.GetInstance().AddOrder(_orderID);

                //充值成功移除充值凭证
                receiptStorage.RemoveReceiptToLocal(reciptData);
                // 上传Facebook SDK
                FacebookGameSDK.Facebook_Event_Purchase(productId, money);

                IgaWorksGameSdk.GetInstance().Buy(productId);

                if (isRe)
                {
                    CheckRePay();
                }
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get(result.ToString()), null, "", "", "", "");
            }

        }
    }


}
