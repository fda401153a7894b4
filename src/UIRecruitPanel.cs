/*
 * Main recruit screen with item and diamond recruit options, each in a one-time and a ten-time
 * panel, plus horizontal panels that flip into the vertical one-time panels. Opening asks the
 * server for recruit state and registers five data callbacks; closing removes them and releases
 * the display model. RecruitShow spreads per-recruit info to the matching panels, RecruitHero
 * opens the result panel unless it is already showing, and RecruitSpeciallyHero plays a dialog on
 * one feedback code. Diamond totals and item counts are pushed to the panels whenever player or
 * item data changes.
 */
using FengBao_CardLogic.Message;
using FengBao_StaticData;
using UnityEngine;
using FengBao_CardLogic.Protocol;
public class UIRecruitPanel:UIPanelCtrlBase
{
	public static UIRecruitUse curUseRecruit;

	public UIRecruitUseItem useItemPanel; // 道具 横放
	public UIRecruitUseDiamond useDiamondPanel; // 钻石 横放

	public UIRecruitUseItemOne useItemPanelOne; // 道具 竖放 (单次招募)
	public UIRecruitUseItemTen useItemPanelTen; // 道具 竖放 (十次招募)
	public UIRecruitUseDiamond useDiamondPanelOne;	//钻石 竖放 (单次招募)
	public UIRecruitUseDiamondTen useDiamondPanelTen;// 钻石 竖放 (十次招募)

	public UIRecruitFlipAnimation useItemAnimation;
	public UIRecruitFlipAnimation useDiamondAnimation;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen (new object[0]);

		RecruitCGMessage.CG_Show_Recruit (true);

		DynamicDataCenter.RequestData (EmDataType.PLAYERINFO, UpdateMoney);
		DynamicDataCenter.RequestData (EmDataType.ITEM_IN_SLOT, UpdateItem);
		DynamicDataCenter.RequestData (EmDataType.RECRUIT_SHOW, RecruitShow);
		DynamicDataCenter.RequestData (EmDataType.RECRUIT_HERO, RecruitHero);
		DynamicDataCenter.RequestData (EmDataType.RECRUIT_SPECIALLY_HERO, RecruitSpeciallyHero);
	}

	protected override void _OnClose ()
	{
		base._OnClose ();
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateMoney);
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateItem);
		DynamicDataCenter.RemoveCallBack (EmDataType.RECRUIT_SHOW, RecruitShow);
		DynamicDataCenter.RemoveCallBack (EmDataType.RECRUIT_HERO, RecruitHero);
		DynamicDataCenter.RemoveCallBack (EmDataType.RECRUIT_SPECIALLY_HERO, RecruitSpeciallyHero);

		DisplayModelManager.Release ();
	}

	public void UpdateMoney(params object[] paras)
	{
		int diamond = RoleDataCenter.roleInfoData.roleResBean.diamond;

		// The two one-time diamond panels and the ten-time diamond panel all receive the same
		// diamond total.
		useDiamondPanelOne.UpdateDiamond (diamond);
		useDiamondPanel.UpdateDiamond (diamond);
		useDiamondPanelTen.UpdateDiamond (diamond);
	}

	public void UpdateItem(params object[] paras)
	{
		// Only the one-time item panel and the horizontal item panel refresh on item changes.
		useItemPanelOne.UpdateItem ();
		useItemPanel.UpdateItem ();
	}

	public void RecruitShow(params object[] paras)
	{
		if (paras == null || paras.Length == 0) {
			return;
		}
		GC_Show_Recruit_Msg msg = (GC_Show_Recruit_Msg)paras [0];
		// recruitId picks the target: 1 goes to the one-time and horizontal item panels, 4 to the
		// ten-time item panel, 2 to the one-time and horizontal diamond panels, and 3 to the
		// ten-time diamond panel; any other ID is ignored.
		for (int i = 0; i < msg.recruitList.Count; i++) {
			RecruitInfo info = msg.recruitList[i];
			if (info.recruitId == 1) {
				useItemPanelOne.SetRecruitInfo (info,this);
				useItemPanel.SetRecruitInfo(info,this);
			} else if (info.recruitId == 4) {
				useItemPanelTen.SetRecruitInfo (info,this);
			} else if (info.recruitId == 2) {
				useDiamondPanelOne.SetRecruitInfo (info,this);
				useDiamondPanel.SetRecruitInfo (info,this);
			} else if (info.recruitId == 3) {
				useDiamondPanelTen.SetRecruitInfo (info,this);
			}
		}
		
		// When both pub counts are zero, the hero from the box named by recycle template 1 is
		// shown as a model over the recruit background; a missing template or hero template ends
		// the method without showing anything.
		if (msg.pubGeneralCount == 0 && msg.pubSpecialCount == 0) {
			RecruitycleTemplateVO template = RecruitycleTemplateVODataCenter.GetTemplateVO(1, true);
			if (template == null) {
				return;
			}
			int boxID = template.boxID;
			foreach (BoxTemplateVO box in BoxTemplateVODataCenter.instance.array) {
				if (box.boxID == boxID) {
					HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO (box.heroID, true);
					if (heroTmpl == null) {
						return;
					}
					DisplayModelManager.ShowBackground(DisplayModelManager.RecruitModelBgTexture);
					DisplayModelManager.ShowModel(heroTmpl.model,string.Empty);
				}
			}	
		}
	}

	public void RecruitHero(params object[] paras)
	{
		if (paras == null || paras.Length == 0) {
			return;
		}

		// A fresh show request is sent before the duplicate check, so recruit state refreshes even
		// when the result panel stays as it is.
		RecruitCGMessage.CG_Show_Recruit (true);

		// If the result panel already exists and is active, this result is not opened again.
		if (UIPanelManagerMainCity.GetInstance().panelMap.ContainsKey("RecruitResultUIpanel")) 
		{
			UIPanelCtrlBase panel = UIPanelManagerMainCity.GetInstance().panelMap["RecruitResultUIpanel"];
			if (MUtils.IsActive(panel.transform)) {
				return;
			}
		}

		GC_Hero_Recruit_Msg msg = (GC_Hero_Recruit_Msg)paras [0];
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("RecruitResultUIpanel", msg);
	}

	public void RecruitSpeciallyHero(params object[] paras)
	{
		if (paras == null || paras.Length == 0) {
			return;
		}
		
		if (UIPanelManagerMainCity.GetInstance().panelMap.ContainsKey("RecruitResultUIpanel")) 
		{
			UIPanelCtrlBase panel = UIPanelManagerMainCity.GetInstance().panelMap["RecruitResultUIpanel"];
			if (MUtils.IsActive(panel.transform)) {
				return;
			}
		}
		
		GC_Hero_Recruit_Specially_Msg msg = paras [0] as GC_Hero_Recruit_Specially_Msg;
		// Only feedback 1000 leads to the dialog; other values do nothing here.
		if (msg.feedback == 1000) {
			ShowNotRecruitSpecialHero();
		}
	}

	public void ShowNotRecruitSpecialHero()
	{
		DialogueLogic.PlayDialog (constantTemplateVODataCenter.GetTemplateVO (1, true).goalHeroDialogue);
	}

	public void OnRechargeClick()
	{
		// Function 7 gates the recharge panel; while it is locked, the localized click tip of
		// new-function template 7 is shown instead.
		if (RoleDataCenter.IsFunctionOpened (7) == false) 
		{
			NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(7, true);
			MUtils.ShowNotice (StormLocalization.Get (vo.clickTips));
		} 
		else
		{
			UIPanelManagerMainCity.GetInstance ().OpenPanel ("RechargePanel"); 
		}
	}

	public void OnPreviewItemClick()
	{
		// The argument selects the preview: 1 for item recruit and 0 for diamond recruit, which
		// the preview panel reads as low and high type.
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("RecruitPreviewUIpanel", 1);
	}

	public void OnPreviewDiamondClick()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("RecruitPreviewUIpanel", 0);
	}

	public void FlipItemAnimation()
	{
		// FlipItemAnimation turns the horizontal item panel into the vertical one-time panel, and
		// FlipItemAnimation2 does the reverse; the diamond pair works the same way.
		useItemAnimation.StartAnimation (useItemPanel.gameObject, useItemPanelOne.gameObject);
	}

	public void FlipItemAnimation2()
	{
		useItemAnimation.StartAnimation (useItemPanelOne.gameObject, useItemPanel.gameObject);
	}

	public void FlipDiamomdAnimation()
	{
		useDiamondAnimation.StartAnimation (useDiamondPanel.gameObject, useDiamondPanelOne.gameObject);
	}

	public void FlipDiamondAnimation2()
	{
		useDiamondAnimation.StartAnimation (useDiamondPanelOne.gameObject, useDiamondPanel.gameObject);
	}
}
