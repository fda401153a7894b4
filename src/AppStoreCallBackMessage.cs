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
    /// Asks the store to pay an order and waits for its answer; on another platform there is no store and the order
    /// stays unpaid.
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
        StoreKit.BuyProduct(productID, orderId);
    }

    /// <summary>
    /// The store's answer to a waiting order, "result:orderId": 1 is paid, and the game server is asked to credit
    /// what it can confirm; anything else is unpaid.
    /// </summary>
    public void OnBuyProductResult(string result)
    {
        string[] parts = result.Split(':');
        if (parts.Length < 2 || !pendingOrders.Remove(parts[1]))
        {
            Debug.Log("App Store answer for no waiting order: " + result);
            return;
        }
        ForceInputPanel.ShowForceInputPanel(false);
        Debug.Log("App Store order " + parts[1] + (parts[0] == "1" ? " paid" : " not paid"));
        if (parts[0] == "1")
        {
            RechargeManager.GetInstance().OnBuySuccess(result);
        }
    }
}
