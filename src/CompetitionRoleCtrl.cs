using UnityEngine;

/// <summary>
/// Shows one role's head picture, nickname with a fixed level text, battle value, and the win mark
/// only when winLose is 1.
/// </summary>
public class CompetitionRoleCtrl : MonoBehaviour
{
	public UIImageCtrl roleImage;
	public UILabel roleNameLabel;
	public UILabel rolePowerLabel;
	public GameObject winMark;
	
	public void SetData(RoleInfo info, int winLose = -1)
	{
		roleImage.SetImage(info.headpic);
		roleNameLabel.text = info.nickname + " LV.80";
		rolePowerLabel.text = info.battlevalue.ToString();
		winMark.SetActive(winLose == 1);
	}
}
