/// <summary>
/// The login flow's states; LoginManager.SetLoginState opens the panel of each.
/// </summary>
public enum LoginState
{
    LS_NONE,
    LS_CHOOSE_LOGIN_TYPE,
    LS_USER_AGREENMENT,
    LS_USER_NOTICE,
    LS_NEW_LOGIN_REGIST,
    LS_NEW_REGIST,
    LS_FIND_PASSWORD,
    LS_CHOOSE_SERVER,
    LS_LOGIN_SUCCESS,
    LS_SWITCH_USER,
    LS_END,
}
