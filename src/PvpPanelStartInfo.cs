using UnityEngine;

/// <summary>
/// One side of the PvP intro: the player's head, name and battle value.
/// </summary>
public class PvpPanelStartInfo : MonoBehaviour
{
    public UIImageCtrl head;
    public UILabel nameLabel;
    public UILabel powerLabel;

    public void Init(RoleInfo info)
    {
        head.SetImage(info.headpic);
        nameLabel.text = info.nickname;
        powerLabel.text = info.battlevalue.ToString();
    }
}
