/// <summary>
/// The account-server script the OneStore payment service notifies of a payment, given to the SDK with each order.
/// </summary>
public static class MinoLorConfig
{
	public static string chargeMethod = "notifyAndroidOneStore.py";
}
