using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The App Store purchase callbacks: orders waiting for the store's answer.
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

    public void AddOrder(string orderId, string amount, string productID)
    {
        pendingOrders.Add(orderId);
    }
}
