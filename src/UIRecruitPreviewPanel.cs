/*
 * Previews the heroes one recruit type can give, split into gold-purple, purple, blue and green
 * lists shown through tabs. _OnOpen sets the type from its argument, and RefreshHeroData loads the
 * preview entries of that type, sorts them into the four lists and selects tab 0. OnTabSelected
 * puts the list for the chosen tab into the grid, and clicking a hero opens its attribute panel.
 */
using FengBao_StaticData;
using System.Collections.Generic;
using UnityEngine;

public class UIRecruitPreviewPanel : UIPanelCtrlBase
{
	public UISuperGrid heroItemGrid;
	public GameObject heroItemPerfab;
	public GameObject greenRankGo;

	public UITabCtrl tabCtrl;
	
	List<HeroData> heroDataList; // 所有预览的英雄
	List<HeroData> greenHeroDataList; // 绿卡英雄
	List<HeroData> blueHeroDataList; // 蓝卡英雄
	List<HeroData> purpleHeroDataList; // 紫卡英雄
	List<HeroData> goldPurpleHeroDataList; // 金紫卡英雄
	private RecruitPreviewType type; // 预览类型

	void Awake ()
	{
		heroDataList = new List<HeroData> ();
		greenHeroDataList = new List<HeroData> ();
		blueHeroDataList = new List<HeroData> ();
		purpleHeroDataList = new List<HeroData> ();
		goldPurpleHeroDataList = new List<HeroData> ();
	}

	void Start () {

	}

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (new object[0]);
		// Without exactly one argument, the type keeps its value from the last opening. A positive
		// value means item recruit (low type, green tab shown); zero or a negative value means
		// diamond recruit (high type, green tab hidden).
		if (obj.Length == 1) {
			int recruitType = (int)obj[0];
			if (recruitType > 0) {	// 普通抽卡
				greenRankGo.SetActive(true);
				type = RecruitPreviewType.LowType;	
			} else {	// 钻石抽卡
				greenRankGo.SetActive(false);
				type = RecruitPreviewType.HighType;
			}
		}
		RefreshHeroData ();
	}
	
	protected override void _OnClose ()
	{
		base._OnClose ();
	}

	/// <summary>
	/// 获得英雄数据(当前类型)
	/// </summary>
	private void GetHeroData()
	{
		heroDataList.Clear ();
		foreach (var recruitPreview in RecruityPreviewTemplateVODataCenter.instance.array) {
			HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO (recruitPreview.heroId, true); 
			// A missing template is logged and its entry skipped, as RefreshHeroData reads its grade.
			if (heroTmpl == null) {
				Debug.LogError("heroTmpl is null heroId : " + recruitPreview.heroId);
				continue;
			}
			// An entry is kept only when its recruitType equals the current type as an int.
			if (recruitPreview.recruitType == (int)type) {
				HeroData heroData = new HeroData ();
				heroData.heroTmpl = heroTmpl;
				heroDataList.Add (heroData);
			}
		}
	}

	private void RefreshHeroData()
	{
		GetHeroData ();
		greenHeroDataList.Clear ();
		blueHeroDataList.Clear ();
		purpleHeroDataList.Clear ();
		goldPurpleHeroDataList.Clear ();
		foreach (HeroData heroData in heroDataList) {
			// Purple and above split on reincarnation, where 1 gives gold-purple and anything else
			// gives purple; exactly blue goes to blue, and green and below go to green.
			if (heroData.heroTmpl.grade >= (int)EmHerogrades.EmHero_purple) {
				if (heroData.heroTmpl.reincarnation == 1)
				{
					goldPurpleHeroDataList.Add(heroData);
				}
				else
				{
					purpleHeroDataList.Add(heroData);
				}
			} else if (heroData.heroTmpl.grade == (int)EmHerogrades.EmHero_blue) {
				blueHeroDataList.Add(heroData);
			} else if (heroData.heroTmpl.grade <= (int)EmHerogrades.EmHero_green) {
				greenHeroDataList.Add(heroData);
			}
		}

		// Tab 0 maps to the gold-purple list in OnTabSelected.
		tabCtrl.SelectTab (0);
	}

	public void OnTabSelected(int selectedId)
	{
		TDDebug.LogUI ("OnTabSelected " + selectedId);
		switch(selectedId)
		{
		// Tab IDs run from 3 for green down to 0 for gold-purple; unknown IDs leave the grid as it
		// is.
		case 3: // 绿军团
			RefreshHeroSuperGrid(greenHeroDataList);
			break;
		case 2: // 蓝军团
			RefreshHeroSuperGrid(blueHeroDataList);
			break;
		case 1: // 紫军团
			RefreshHeroSuperGrid(purpleHeroDataList);
			break;
		case 0: // 金紫军团
			RefreshHeroSuperGrid(goldPurpleHeroDataList);
			break;
		default:
			break;
		}
	}
	
	public void RefreshHeroSuperGrid(List<HeroData> heroList)
	{
		// The grid is cleared first, so an empty list shows an empty grid rather than the previous
		// tab.
		heroItemGrid.ClearObjList ();
		
		if (heroList == null || heroList.Count == 0) {
			return;
		}
		
		heroItemGrid.SetInfoList<HeroData> (heroList, heroItemPerfab, false, false);
		
		// Item clicks call OnHeroItemClick by name on this object.
		heroItemGrid.SetCallBackFunction (gameObject, "OnHeroItemClick", true);
	}

	private void OnHeroItemClick(UIRecruitResultItem itemCtrl)
	{
		// The attribute panel receives 1 followed by the hero's template ID.
		object[] paras = new object[2];
		paras [0] = 1;
		paras [1] = itemCtrl.heroData.heroTmpl.heroID;
		UIPanelManagerGlobal.GetInstance ().OpenPanel ("HeroAttributePanel",paras);
	}
}
