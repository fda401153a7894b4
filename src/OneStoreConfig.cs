/// <summary>
/// Holds the store app id, a debug flag and the five-placeholder charge-report URL that
/// SendPayResultToServer fills.
/// </summary>
public static class OneStoreConfig
{
	public static string Appid = "YOUR_ONESTORE_APP_ID";

	public static bool IsDebug = true;

	public static string chargeResultUrl = "chargeAndroidOneStore.py?orderId={0}&txid={1}&signdata={2}&gameCode={3}&safeMd5={4}";
}
