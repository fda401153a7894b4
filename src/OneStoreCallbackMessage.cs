/*
 * Handles store SDK callbacks that arrive as JSON and reports each paid purchase to the login
 * server. A successful purchase is saved as a '#'-joined receipt in local storage.
 * RestoreLastReceipt then walks the stored receipts from the highest index down, sending each one
 * through SendPayResultToServer. Each server reply calls RestoreLastReceipt again, so receipts go
 * out one request at a time. Init starts the same walk, so receipts left from earlier runs are
 * sent again.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OneStoreCallbackMessage : MonoBehaviour
{
	public void OnOneStoreGameSdkCallback(string jsonstr)
	{
		// The JSON must hold callbackType, code and data. For init and purchase results data is
		// cast to a string, while command results get it as JSON. Unknown callback types are
		// ignored.
		JsonData jd = JsonMapper.ToObject(jsonstr);
		string callbackType = (string)jd["callbackType"];
		string code = (string)jd["code"];
		JsonData data = jd["data"];
		switch (callbackType)
		{
		case "InitSDK":
			this.OnInitResult(code, (string)data);
			break;
		case "CommandComplete":
			this.OnCommandResult(code, data);
			break;
		case "PurchaseComplete":
			this.OnPayResult(code, (string)data);
			break;
		}
	}

	private void OnInitResult(string code, string msg)
	{
		this.orderList = new List<OneStoreOrderBean>();
		int ReceiptCount = this.receiptStorage.GetReceiptCount();
		// With zero stored receipts the index becomes -1, and RestoreLastReceipt returns at once.
		this.restoreLastReceiptIndex = ReceiptCount - 1;
		this.RestoreLastReceipt();
	}

	private void OnCommandResult(string code, JsonData jsonData)
	{
	}

	private void OnPayResult(string code, string json)
	{
		// Only code "100000" counts as a paid purchase. Any other code just hides the input panel
		// and logs the raw data.
		if (code.Equals("100000"))
		{
			JsonData jd = JsonMapper.ToObject(json);
			string orderId = (string)jd["appOrderId"];
			string pid = (string)jd["pid"];
			string payCash = (string)jd["amount"];
			string tid = (string)jd["txid"];
			string signString = (string)jd["receipt"];
			// The receipt is stored before any server request, so it stays on the device if the
			// request fails and is sent again on the next init.
			this.StoreOrderInfo(orderId, tid, signString);
			int ReceiptCount = this.receiptStorage.GetReceiptCount();
			this.restoreLastReceiptIndex = ReceiptCount - 1;
			this.RestoreLastReceipt();
			Debug.LogError("OneStore charge begin : orderId= " + orderId + " || tid= " + tid + " || signdata " + signString);
			IgaWorksGameSdk.GetInstance().Buy(pid);
			FacebookGameSDK.Facebook_Event_Purchase(pid, payCash);
		}
		else
		{
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
			Debug.LogError("orderid==" + json);
		}
	}

	public void SendPayResultToServer(string orderid, string tid, string signString)
	{
		string loginServerInfo = DownloadManager.loginServerInfo;
		// The hash covers order id, tx id and receipt plus a fixed salt, e.g. "12"+"T9"+"S"+salt.
		// It is upper-cased, then URL-encoded into safeMd5.
		string md5Str = MUtils.Get16Md5Str(orderid + tid + signString + "YOUR_SIGN_SALT").ToUpper();
		string format = loginServerInfo + OneStoreConfig.chargeResultUrl;
		string codeUrl = string.Format(format, new object[]
		{
			orderid,
			tid,
			MUtils.UrlEncode(signString),
			"1",
			MUtils.UrlEncode(md5Str)
		});
		if (string.IsNullOrEmpty(codeUrl))
		{
			Debug.LogError("SendSignStringToServer Url = null ");
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
			return;
		}
		NetService.instance.StartNewCoroutine(codeUrl, delegate(string str)
		{
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
			string[] array = str.Split(new char[]
			{
				'&'
			});
			// The reply's first '&'-separated field is read as an EmErrorNotice number. A
			// non-numeric field makes int.Parse throw.
			EmErrorNotice emErrorNotice = (EmErrorNotice)int.Parse(array[0]);
			switch (emErrorNotice)
			{
			case EmErrorNotice.ONESTORECHARGE_SUCC:
			{
				Debug.LogError("OneStore charge success : orderId= " + orderid + " || tid= " + tid + " || codeUrl " + codeUrl);
				// On success the receipt is removed so it is not sent again. orderid must parse as
				// an int for AddOrder.
				this.receiptStorage.RemoveReceiptToLocal(signString);
				this.RestoreLastReceipt();
				RechargeManager.GetInstance().AddOrder(int.Parse(orderid));
				return;
			}
			case EmErrorNotice.ONESTORECHARGE_CHARGEDATA_USED:
				this.receiptStorage.RemoveReceiptToLocal(signString);
				this.RestoreLastReceipt();
				return;
			}
			// Any other code keeps the receipt stored, shows a localized notice keyed by the enum
			// name, and moves on to the next lower receipt.
			MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(array[0])).ToString()), null, string.Empty, string.Empty, string.Empty, string.Empty);
			this.RestoreLastReceipt();
			Debug.LogError("OneStore charge failed : orderId= " + orderid + " || tid= " + tid + " || codeUrl " + codeUrl);
		}, false);
	}

	private void log(string msg)
	{
		MonoBehaviour.print(msg);
	}

	public void RestoreLastReceipt()
	{
		if (this.restoreLastReceiptIndex < 0)
		{
			return;
		}
		string ReceiptFormLocal = this.receiptStorage.GetReceiptFormLocal(this.restoreLastReceiptIndex);
		// The index is decremented before sending, so each reply's call back into this method
		// picks up the next lower index.
		this.restoreLastReceiptIndex--;
		if (!string.IsNullOrEmpty(ReceiptFormLocal))
		{
			char[] chArray = new char[]
			{
				'#'
			};
			string[] strArray = ReceiptFormLocal.Split(chArray);
			// Entries are orderId#tid#receipt. A '#' inside a field changes the part count, so the
			// entry is skipped and this pass ends.
			if (strArray.Length != 3)
			{
				UnityEngine.Debug.Log("OnSendBuyProductSendResult strArray length : " + strArray.Length);
				return;
			}
			string orderid = strArray[0];
			string tid = strArray[1];
			string signString = strArray[2];
			this.SendPayResultToServer(orderid, tid, signString);
		}
	}

	private void StoreOrderInfo(string orderId, string tid, string signString)
	{
		OneStoreOrderBean oneStoreOrderBean = new OneStoreOrderBean(orderId, tid, signString);
		this.receiptStorage.AddReceiptToLocal(oneStoreOrderBean.ToString());
	}

	private void RemoveOneOrder(string orderId)
	{
	}

	private List<OneStoreOrderBean> orderList = new List<OneStoreOrderBean>();

	private int restoreLastReceiptIndex;

	private ChargeReceiptStorage receiptStorage = new ChargeReceiptStorage("oneStore");
}
