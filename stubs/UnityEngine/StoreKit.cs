// Stand-in for the iPhone's App Store as the game's store plug-in reaches it: each call is printed as
// `[ios] StoreKit.method(args)`. The store answers as the plug-in's UnitySendMessage would: a SendMessage to the
// game's AppStoreCallBackMessage object on the next frame (JavaSdks.cs delivers it). This phone has no store account:
// every order is answered unpaid, "0:<order id>", always.
namespace UnityEngine
{
    public static class StoreKit
    {
        /// <summary>Buys a product for an order of the game; the answer goes to OnBuyProductResult.</summary>
        public static void BuyProduct(string productId, string orderId)
        {
            Debug.Log("[ios] StoreKit.BuyProduct(\"" + productId + "\", \"" + orderId + "\")");
            JavaSdks.Send("ios", "AppStoreCallBackMessage", "OnBuyProductResult", "0:" + orderId);
        }
    }
}
