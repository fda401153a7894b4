/*
 * Shows the main-field page for the competition stage in competitionData.curStatus: 0 is sign-up,
 * 1 preelection, 2 top 8, 3 end. Each stage has one group turned on. The hero models are shown for
 * stages 0 and 3 and released for the others. Any status outside 0 to 3 hides every group and
 * releases the models.
 */
using UnityEngine;

public class CompetitionMainFieldPage : MonoBehaviour
{
	public GameObject signUpGroup;
	public GameObject preelectionGroup;
	public GameObject endGroup;
	public GameObject heroModelGroup;
	public CompetionTop8Ctrl top8Ctrl;
	public GameObject myFightCtrl;
	public GameObject lightSignUpBtn;
	public GameObject graySignUpBtn;
	
	public void SetData()
	{
		// The shared myFightCtrl is hidden, because the main field never shows it.
		if (myFightCtrl.gameObject.activeSelf)
		{
			myFightCtrl.gameObject.SetActive(false);
		}
		
		CompetitionData data = CompetitionDataCenter.competitionData;
		
		signUpGroup.SetActive(data.curStatus == 0);
		preelectionGroup.SetActive(data.curStatus == 1);
		top8Ctrl.gameObject.SetActive(data.curStatus == 2);
		endGroup.SetActive(data.curStatus == 3);
		heroModelGroup.SetActive(data.curStatus == 0 || data.curStatus == 3);
		if (heroModelGroup.activeSelf)
		{
			DisplayModelManager.ShowCompetitionHero(140211, 140112, 140213);
		}
		
		// When status is 3 the model group is active, so no release happens. Only statuses other
		// than 0 and 3 release the models.
		if (data.curStatus == 0)
		{
			SetSignUpGroup();
		}
		else if (!heroModelGroup.activeSelf)
		{
			DisplayModelManager.ReleaseCompetitionHeros();
		}
		
		if (data.curStatus == 1)
		{
			SetPreelectGroup();
		}
		
		if (data.curStatus == 2)
		{
			SetTop8Group();
		}
		
		if (data.curStatus == 3)
		{
			SetEndGroup();
		}
	}
	
	public void SetSignUpGroup()
	{
		CompetitionData data = CompetitionDataCenter.competitionData;
		// A hasSignUp of 1 means the player has already signed up, so only the gray button shows.
		lightSignUpBtn.SetActive(data.hasSignUp != 1);
		graySignUpBtn.SetActive(data.hasSignUp == 1);
	}

	public void SetPreelectGroup()
	{
		
	}
	
	public void SetTop8Group()
	{
		top8Ctrl.SetData();
	}
	
	public void SetEndGroup()
	{
		
	}
	
	public void OnSignUpBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionLineUpPanel");
		Debug.Log("OnSignUpBtnClicked");
	}
	
	public void OnBetBtnClicked()
	{
		Debug.Log("OnBetBtnClicked");
	}
}
