/*
 * Competition panel with three tabs. Opening it notifies CompetitionDataCenter, shows the hero
 * models and selects the main-field tab. OnTabSelected fills the page for the chosen tab, and
 * closing the panel releases the models.
 */
using UnityEngine;

public class CompetitionPanel : UIPanelCtrlBase
{
	private const int TAB_INDEX_MAIN_FIELD = 0;
	private const int TAB_INDEX_MY_FIGHT = 1;
	private const int TAB_INDEX_REVIEW = 2;
	
	public UITabCtrl tabCtrl;
	public CompetitionMainFieldPage mainFieldPage;
	public CompetitionMyFightPage myFightPage;
	public CompetitionReviewPage reviewPage;

    protected override void _OnOpen(params object[] obj)
    {
		CompetitionDataCenter.OnPanelOpened();
		
		DisplayModelManager.ShowCompetitionHero(140211, 140112, 140213);

		// Resetting to -1 keeps the same-tab check in OnTabSelected from skipping tab 0 when the
		// panel is opened again with 0 still stored.
		curSelectTab = -1;
		tabCtrl.SelectTab(TAB_INDEX_MAIN_FIELD);
    }
	
	protected override void _OnClose()
    { 
		DisplayModelManager.ReleaseCompetitionHeros();
    }  

    protected override void _OnPause()
    {
    }
	
	protected override void _OnResume()
    {
    }
	
	private int curSelectTab;
	public bool testBtn;
	public int testStatus;
	/// <summary>
	/// Test hook: setting testBtn writes testStatus into curStatus once and clears the flag. The
	/// pages only show the new status on their next SetData.
	/// </summary>
	private void Update()
	{
		if (testBtn)
		{
			CompetitionDataCenter.competitionData.curStatus = testStatus;
			testBtn = false;
		}
	}
	
	public void OnTabSelected(int select)
	{
		// Selecting the tab that is already current does nothing, so its page is not filled again.
		if (curSelectTab == select)
		{
			return;
		}
		
		curSelectTab = select;
		
		if (curSelectTab == TAB_INDEX_MAIN_FIELD)
		{
			mainFieldPage.SetData();
		}
		else if (curSelectTab == TAB_INDEX_MY_FIGHT)
		{
			myFightPage.SetData();
		}
		else if (curSelectTab == TAB_INDEX_REVIEW)
		{
			reviewPage.SetData();
		}
	}
	
	public void OnHelpBtnClicked()
	{
		Debug.Log("OnHelpBtnClicked");
	}
	
	public void OnExchangeBtnClicked()
	{
		Debug.Log("OnExchangeBtnClicked");
	}
	
	public void OnRankBtnClicked()
	{
		Debug.Log("OnRankBtnClicked");
	}
	
	public void OnBetBtnClicked()
	{
		Debug.Log("OnBetBtnClicked");
	}
}
