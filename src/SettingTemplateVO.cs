/// <summary>
/// The setting file (StreamingAssets/setting.txt): the client batch and the account server's address template.
/// </summary>
public class SettingTemplateVO
{
    public int settingID;
    public string branchNumber;
    public string centerServerAddress;
    public int regionID;
}
