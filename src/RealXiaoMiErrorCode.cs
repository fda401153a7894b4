/// <summary>
/// Integer result codes for SDK login (1) and init (2).
/// </summary>
public class RealXiaoMiErrorCode
{
	public const int REALXIAOMI_SDK_LOGIN_SUCCESS = 1;

	public const int REALXIAOMI_SDK_INIT_SUCCESS = 2;
}
