/// <summary>
/// Holds one purchase's order id, tx id and receipt. ToString joins them with '#' for storage, and
/// RestoreLastReceipt splits them apart again.
/// </summary>
public class OneStoreOrderBean
{
	public OneStoreOrderBean(string orderId, string tid, string signString)
	{
		this.orderId = orderId;
		this.tid = tid;
		this.signString = signString;
	}

	public override string ToString()
	{
		return string.Concat(new string[]
		{
			this.orderId,
			"#",
			this.tid,
			"#",
			this.signString
		});
	}

	public string orderId;

	public string tid;

	public string signString;
}
