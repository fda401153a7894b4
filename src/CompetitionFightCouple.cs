/*
 * Shows one match: both roles with their win/lose flags, and exactly one of the three status
 * marks, the one that equals s.
 */
using UnityEngine;

public class CompetitionFightCouple : MonoBehaviour {
	public CompetitionRoleCtrl roleACtrl;
	public CompetitionRoleCtrl roleBCtrl;
	public GameObject watingMark;
	public GameObject fightingMark;
	public GameObject endMark;
	
	/// <summary>
	/// The flags default to -1, and CompetitionRoleCtrl shows the win mark only for 1.
	/// </summary>
	public void SetData(RoleInfo roleA, RoleInfo roleB, EmFightStatus s, int roleAWinLose = -1, int roleBWinLose = -1) {
		roleACtrl.SetData(roleA, roleAWinLose);
		roleBCtrl.SetData(roleB, roleBWinLose);
		watingMark.SetActive(s == EmFightStatus.Waiting);
		fightingMark.SetActive(s == EmFightStatus.Fighting);
		endMark.SetActive(s == EmFightStatus.End);
	}
}
