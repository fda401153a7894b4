using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The App Store purchase callbacks: orders waiting for the store's answer. The store is reached only on iOS.
/// </summary>
public class AppStoreCallBackMessage : MonoBehaviour
{
    private static AppStoreCallBackMessage instance;

    private List<string> pendingOrders = new List<string>();

    public static AppStoreCallBackMessage GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("AppStoreCallBackMessage").AddComponent<AppStoreCallBackMessage>();
        }
        return instance;
    }

    /// <summary>
    /// Waits for the store's answer to an order; on another platform there is no store and the order stays unpaid.
    /// </summary>
    public void AddOrder(string orderId, string amount, string productID)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Debug.Log("App Store order " + orderId + " (" + productID + ") cannot be paid on " + Application.platform);
            ForceInputPanel.ShowForceInputPanel(false);
            return;
        }
        pendingOrders.Add(orderId);
    }
}
