/*
 * A test screen that drives the store's Android IAP plugin through JNI. Start finds the current
 * Unity activity, builds the Java IapManager with it and the app id, and initialises the plugin.
 * The GUI buttons send payment or purchase-history requests. The plugin's CommandComplete and
 * PurchaseComplete results fill labels drawn by OnGUI, and OnDestroy disposes the three Java
 * references.
 */
using UnityEngine;

public class OneStoreIapManager : MonoBehaviour
{
	private void Start()
	{
		// Attaches the calling thread to the JVM before any Java class is used.
		AndroidJNI.AttachCurrentThread();
		this.unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.currentActivity = this.unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
		// Without an activity the plugin object stays null, and both request methods and OnDestroy
		// skip it.
		if (this.currentActivity != null)
		{
			this.onestoreIapManager = new AndroidJavaObject("com.skplanet.iap.unity.IapManager", new object[]
			{
				this.currentActivity,
				appId
			});
		}
		// Only a false result from InitPlugin sets both labels to "Init Fail".
		if (this.onestoreIapManager != null && !this.onestoreIapManager.Call<bool>("InitPlugin", new object[]
		{
			this.DEBUG_MODE
		}))
		{
			this.strLabelPayment = "Init Fail";
			this.strLabelQuery = "Init Fail";
		}
	}

	private void OnDestroy()
	{
		if (this.unityPlayerClass != null)
		{
			this.unityPlayerClass.Dispose();
		}
		if (this.currentActivity != null)
		{
			this.currentActivity.Dispose();
		}
		if (this.onestoreIapManager != null)
		{
			this.onestoreIapManager.Dispose();
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void CommandComplete(string strParam)
	{
		// Each result clears the other label, so only the latest response is shown.
		this.strLabelQuery = "Result of command request = " + strParam;
		this.strLabelPayment = string.Empty;
	}

	public void PurchaseComplete(string strParam)
	{
		this.strLabelPayment = "Result of payment request = " + strParam;
		this.strLabelQuery = string.Empty;
	}

	public void CallPaymentRequest()
	{
		if (this.onestoreIapManager != null)
		{
			// Sends the app id, a fixed id string and two empty strings.
			this.onestoreIapManager.Call("PaymentRequest", new object[]
			{
				appId,
				"0901208001",
				string.Empty,
				string.Empty
			});
		}
	}

	public void CallCommandRequest()
	{
		if (this.onestoreIapManager != null)
		{
			// Asks for purchase history for the same app and id string, with a trailing int 0.
			this.onestoreIapManager.Call("CommandRequest", new object[]
			{
				appId,
				"0901208001",
				"request_purchase_history",
				0
			});
		}
	}

	private void OnGUI()
	{
		if (GUILayout.Button("<color=white><size=40>Called sendCommandRequest</size></color>", new GUILayoutOption[]
		{
			GUILayout.Width(1080f),
			GUILayout.Height(200f)
		}))
		{
			this.CallCommandRequest();
		}
		if (GUILayout.Button("<color=white><size=40>Called sendPaymentRequest</size></color>", new GUILayoutOption[]
		{
			GUILayout.Width(1080f),
			GUILayout.Height(200f)
		}))
		{
			this.CallPaymentRequest();
		}
		GUILayout.Label("<color=red><size=65>Payment Request : </size></color>", new GUILayoutOption[0]);
		GUILayout.Label("<color=red><size=30>" + this.strLabelPayment + "</size></color>", new GUILayoutOption[0]);
		GUILayout.Label("<color=red><size=65>Query Request : </size></color>", new GUILayoutOption[0]);
		GUILayout.Label("<color=red><size=30>" + this.strLabelQuery + "</size></color>", new GUILayoutOption[0]);
	}

	private const string appId = "YOUR_ONESTORE_SAMPLE_APP_ID";

	private AndroidJavaObject unityPlayerClass;

	private AndroidJavaObject currentActivity;

	private AndroidJavaObject onestoreIapManager;

	private string strLabelPayment = string.Empty;

	private string strLabelQuery = string.Empty;

	/// <summary>
	/// Passed to InitPlugin in Start.
	/// </summary>
	private bool DEBUG_MODE = true;
}
