/*
 * Shows four sample heroes by grade, read from constant template 1, and closes on a click
 * anywhere. Init builds HeroData for the green, blue and two purple hero IDs in that order, and
 * RefreshGrid hands them to heroList slots 0 to 3, so heroList needs at least four entries in the
 * same order.
 */
using FengBao_StaticData;
using System.Collections.Generic;
using UnityEngine;

public class UIRecruitHeroGradePanel : UIPanelCtrlBase
{
	public List<UIRecruitResultHero> heroList;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen (new object[0]);
		Init ();
	}
	
	protected override void _OnClose ()
	{
		base._OnClose ();
	}

	private void Init()
	{
		constantTemplateVO recruityConstantTmpl = constantTemplateVODataCenter.GetTemplateVO (1, true);
		List<int> heroIdList = new List<int> ();
		heroIdList.Add (recruityConstantTmpl.greenHeroID);
		heroIdList.Add (recruityConstantTmpl.blueHeroID);
		heroIdList.Add (recruityConstantTmpl.purpleHeroID1);
		heroIdList.Add (recruityConstantTmpl.purpleHeroID2);

		List<HeroData> heroDataList = new List<HeroData> ();
		foreach (int heroId in heroIdList) 
		{
			HeroData heroData = new HeroData();
			heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroId,true);
			heroDataList.Add(heroData);
		}
		RefreshGrid (heroDataList);
	}

	private void RefreshGrid(List<HeroData> heroDataList)
	{
		for (int i = 0; i < 4; i++) 
		{
			heroList[i].SetData(heroDataList[i],true);
		}
	}


	public void OnClick()
	{
		CloseClick ();
		// Tells the beginner guide that the panel was closed by tapping blank screen.
		BeginnersGuideLogic.ProcessEvent (EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
	}
}
