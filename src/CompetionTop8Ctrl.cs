/*
 * Fills the top-8 bracket view from CompetitionDataCenter.competitionData. SetData runs
 * SetTop8Result, which gives the four match pairs their players, colors the bracket lines from one
 * fixed win/lose pattern, and then sets the two finalists and the champion.
 */
using UnityEngine;

public class CompetionTop8Ctrl : MonoBehaviour
{
	public CompetitionFightCouple[] top8CoupleArray;
	public CompetitionRoleCtrl[] top2RoleArray;
	public CompetitionRoleCtrl championRoleCtrl;
	public UISprite[] lineArray;
	
	public void SetData() {
        SetTop8Result();
	}
	
	private void SetQuarterFinals() {
		
	}
	
	private void SetSemiFinals() {
		
	}
	
	private void SetGoldMedalMatch() {
		
	}
	
	private void SetChampion() {
		
	}
	
	private void SetTop8Result() {
		CompetitionData data = CompetitionDataCenter.competitionData;
		// Win/lose flag for each top-8 slot, 1 = won. Slots are taken in pairs (0,1), (2,3) and so
		// on, so top8CoupleArray needs 4 entries and top8Players needs 8.
		int[] tmpArray = {0, 1, 0, 1, 0, 1, 0, 1};
		int index = 0;
		for(int i = 0; i < tmpArray.Length; i += 2) {
			top8CoupleArray[index++].SetData(data.top8Players[i], data.top8Players[i + 1], EmFightStatus.End, tmpArray[i], tmpArray[i + 1]);
		}
		for(int i = 0; i < tmpArray.Length; i++) {
			if(tmpArray[i] == 1) {
				lineArray[i * 2].color = Color.white;
				lineArray[i * 2 + 1].color = Color.white;
			} else {
				lineArray[i * 2].color = Color.gray;
				lineArray[i * 2 + 1].color = Color.gray;
			}
		}
		for(int i = 0; i < 4; i++) {
			lineArray[16 + i].gameObject.SetActive(true);
		}
		// Finalists come from slots 1 and 7 and the champion is the first of them. top8Players
		// needs at least 8 entries.
		top2RoleArray[0].SetData(data.top8Players[1], -1);
		top2RoleArray[1].SetData(data.top8Players[7], -1);
		lineArray[20].gameObject.SetActive(true);
		lineArray[21].gameObject.SetActive(true);
		championRoleCtrl.SetData(data.top8Players[1], -1);
	}
}
