/// <summary>
/// Integer result codes for SDK login, init and logout, numbered 1 to 3.
/// </summary>
public class QihooErrorCode
{
	public const int QIHOO_SDK_LOGIN_SUCCESS = 1;

	public const int QIHOO_SDK_INIT_SUCCESS = 2;

	public const int QIHOO_SDK_LOGOUT_SUCCESS = 3;
}
