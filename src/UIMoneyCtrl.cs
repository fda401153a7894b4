/*
 * Shows the player's gold, diamonds and one configurable exchange currency, and makes each
 * background clickable to show a tooltip. Start asks DynamicDataCenter for player info, and for
 * some exchange types one more data request, with ShowMoneyNum as the callback. Each callback
 * refreshes all three labels from role data and item info. Start also finds any unassigned
 * backgrounds by child path, gives them a button and collider if needed, and hooks a tip handler
 * onto each. OnDestroy removes the same callbacks Start registered, so the two must change
 * together.
 */
using UnityEngine;
using System;
using Telrinia.CombatClient;
using FengBao_StaticData;

public class UIMoneyCtrl : MonoBehaviour {
	/// <summary>
	/// 游戏币、钻石、货币显示的UI挂点
	/// </summary>
	public GameObject goldBg;
	public UILabel goldNum;
	public UIButton goldAddButton;
	
	public GameObject diamondBg;
	public UILabel diamondNum;
	public UIButton diamondAddButton;
	
	public GameObject exchangeBg;
	public UILabel exchangeNum;
	public UIButton exchangeAddButton;

	/// <summary>
	/// Sets which item the third slot counts. It also decides the extra data request in Start, the
	/// tip text, and what the add button opens.
	/// </summary>
	public EItemType exchangeType = EItemType.Essence;
	/// <summary>
	/// Used only when Start adds a new collider; an existing collider keeps its own size.
	/// </summary>
	static Vector3 boxColSize = new Vector3(160, 46, 0);
	/// <summary>
	/// Shifts every background's collider centre 30 units left, on both new and existing colliders.
	/// </summary>
	static Vector3 boxColOffset = new Vector3(-30, 0, 0);
	/// <summary>
	/// Remembers the extra data type asked for in Start so OnDestroy can remove its callback; NONE
	/// means no extra request was made.
	/// </summary>
	EmDataType reqeustDataType = EmDataType.NONE;
	void Start () {
		if(exchangeType == EItemType.ClubContribute)
		{
			reqeustDataType = EmDataType.CLUB_PERSONAL_INFO;
			DynamicDataCenter.RequestData(reqeustDataType, ShowMoneyNum);
		}else if(exchangeType == EItemType.GoldPetScore)
		{
			reqeustDataType = EmDataType.PLAYERINFO;
			DynamicDataCenter.RequestData(reqeustDataType, ShowMoneyNum);
		}
		// Player info is requested for every exchange type because the gold and diamond labels
		// read role data.
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowMoneyNum);
		// An unassigned background is looked up by child path. If that path is missing, the slot
		// stays without a click handler and its tip methods return early.
		if(null == goldBg)
		{
			Transform t = transform.Find("Gold/Bg_Gold");
			if(t != null)
			{
				goldBg = t.gameObject;
				if(null!= goldBg)
				{
					UIButton btn = goldBg.GetComponent<UIButton>();
					// Only a button added here gets a new collider with the fixed size. An
					// existing UIButton is expected to already have a BoxCollider on the same
					// object.
					if(null == btn)
					{
						btn = goldBg.AddComponent<UIButton>();
						BoxCollider boxCollider = goldBg.AddComponent<BoxCollider>();
						boxCollider.size = boxColSize;
						boxCollider.center = boxColOffset;
						btn.hover = Color.white;
						btn.pressed = Color.white;
						btn.SetState(UIButtonColor.State.Normal, true);
					}
					else
					{
						BoxCollider boxCollider = goldBg.GetComponent<BoxCollider>();
						boxCollider.center = boxColOffset;
					}
					EventDelegate tipEvent = new EventDelegate(this,"OnShowGoldTips");
					// Keeps the tip handler from being added twice, for example when the button
					// already carries it.
					if (!btn.onClick.Contains(tipEvent))
			          	btn.onClick.Add(tipEvent);
				}
			}
		}
		else
		{
			// A background assigned in the inspector gets the same button, collider and tip setup
			// as one found by path.
			UIButton btn = goldBg.GetComponent<UIButton>();
			if(null == btn)
			{
				btn = goldBg.AddComponent<UIButton>();
				BoxCollider boxCollider = goldBg.AddComponent<BoxCollider>();
				boxCollider.size = boxColSize;
				boxCollider.center = boxColOffset;
				btn.hover = Color.white;
				btn.pressed = Color.white;
				btn.SetState(UIButtonColor.State.Normal, true);
			}
			else
			{
				BoxCollider boxCollider = goldBg.GetComponent<BoxCollider>();
				boxCollider.center = boxColOffset;
			}
			EventDelegate tipEvent = new EventDelegate(this,"OnShowGoldTips");
			if (!btn.onClick.Contains(tipEvent))
	          	btn.onClick.Add(tipEvent);
		}
		// Diamond slot, set up the same way as gold but wired to OnShowDiamondTips.
		if(null == diamondBg)
		{
			Transform t = transform.Find("Diamond/Bg_Diamond");
			if(t != null)
			{
				diamondBg = t.gameObject;
				if(null!= diamondBg)
				{
					UIButton btn = diamondBg.GetComponent<UIButton>();
					if(null == btn)
					{
						btn = diamondBg.AddComponent<UIButton>();
						BoxCollider boxCollider = diamondBg.AddComponent<BoxCollider>();
						boxCollider.size = boxColSize;
						boxCollider.center = boxColOffset;
						btn.hover = Color.white;
						btn.pressed = Color.white;
						btn.SetState(UIButtonColor.State.Normal, true);
					}
					else
					{
						BoxCollider boxCollider = diamondBg.GetComponent<BoxCollider>();
						boxCollider.center = boxColOffset;
					}
					EventDelegate tipEvent = new EventDelegate(this,"OnShowDiamondTips");
					if (!btn.onClick.Contains(tipEvent))
			          	btn.onClick.Add(tipEvent);
				}
			}
		}
		else
		{
			UIButton btn = diamondBg.GetComponent<UIButton>();
			if(null == btn)
			{
				btn = diamondBg.AddComponent<UIButton>();
				BoxCollider boxCollider = diamondBg.AddComponent<BoxCollider>();
				boxCollider.size = boxColSize;
				boxCollider.center = boxColOffset;
				btn.hover = Color.white;
				btn.pressed = Color.white;
				btn.SetState(UIButtonColor.State.Normal, true);
			}
			else
			{
				BoxCollider boxCollider = diamondBg.GetComponent<BoxCollider>();
				boxCollider.center = boxColOffset;
			}
			EventDelegate tipEvent = new EventDelegate(this,"OnShowDiamondTips");
			if (!btn.onClick.Contains(tipEvent))
	          	btn.onClick.Add(tipEvent);
		}
		// Exchange slot, set up the same way but wired to OnShowExchangeTips.
		if(null == exchangeBg)
		{
			Transform t = transform.Find("Exchange/Bg_Exchange");
			if(t != null)
			{
				exchangeBg = t.gameObject;
				if(null!= exchangeBg)
				{
					UIButton btn = exchangeBg.GetComponent<UIButton>();
					if(null == btn)
					{
						btn = exchangeBg.AddComponent<UIButton>();
						BoxCollider boxCollider = exchangeBg.AddComponent<BoxCollider>();
						boxCollider.size = boxColSize;
						boxCollider.center = boxColOffset;
						btn.hover = Color.white;
						btn.pressed = Color.white;
						btn.SetState(UIButtonColor.State.Normal, true);
					}
					else
					{
						BoxCollider boxCollider = exchangeBg.GetComponent<BoxCollider>();
						boxCollider.center = boxColOffset;
					}
					EventDelegate tipEvent = new EventDelegate(this,"OnShowExchangeTips");
					if (!btn.onClick.Contains(tipEvent))
			          	btn.onClick.Add(tipEvent);
				}
			}
		}
		else
		{
			UIButton btn = exchangeBg.GetComponent<UIButton>();
			if(null == btn)
			{
				btn = exchangeBg.AddComponent<UIButton>();
				BoxCollider boxCollider = exchangeBg.AddComponent<BoxCollider>();
				boxCollider.size = boxColSize;
				boxCollider.center = boxColOffset;
				btn.hover = Color.white;
				btn.pressed = Color.white;
				btn.SetState(UIButtonColor.State.Normal, true);
			}
			else
			{
				BoxCollider boxCollider = exchangeBg.GetComponent<BoxCollider>();
				boxCollider.center = boxColOffset;
			}
			EventDelegate tipEvent = new EventDelegate(this,"OnShowExchangeTips");
			if (!btn.onClick.Contains(tipEvent))
	          	btn.onClick.Add(tipEvent);
		}
	}
	void OnDestroy()
	{
		// Removes the extra callback only if Start registered one.
		if(reqeustDataType != EmDataType.NONE)
		{
			DynamicDataCenter.RemoveCallBack(reqeustDataType, ShowMoneyNum);
		}
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowMoneyNum);
	}
	/// <summary>
	/// The arguments are ignored, so any notification from either data type refreshes all three
	/// slots.
	/// </summary>
	public void ShowMoneyNum(params object[] paras)
	{
		ShowGold();
		ShowDiamond();
		ShowMoney();
	}
	public void ShowGold()
	{
		if(goldNum != null)
			goldNum.text = MUtils.FormatNumber(RoleDataCenter.roleInfoData.roleResBean.gold);
	}
	public void OnAddGoldBtnClicked ()
	{	
		// Function 20 is checked in two steps. A GM switch-off returns silently. If the role has
		// not opened the function, the template's click tip is shown as a notice and no panel
		// opens.
		if (FunctionOpenMgr.CheckFunctionOffByGM(20))
		{
			return;
		}
		
		if (!RoleDataCenter.IsFunctionOpened(20))
		{
			NewFunctionTemplateVO VO = NewFunctionTemplateVODataCenter.GetTemplateVO(20, true);
			MUtils.ShowNotice(StormLocalization.Get(VO.clickTips), null, null);
			return;
		}
		
		UIPanelManagerMainCity.GetInstance().OpenPanel("ImpressPanel");		
	}
	
	public void OnShowGoldTips()
	{
		if(goldBg == null)
			return;
		// Places the tip 45 UI pixels below the background, converted to world units by dividing
		// by half the root's manual height. For example, a manual height of 720 gives 45 / 360 =
		// 0.125. This requires at least one UIRoot in UIRoot.list.
		Vector3 pos = new Vector3(goldBg.transform.position.x, goldBg.transform.position.y - 45f / (UIRoot.list[0].manualHeight/2), goldBg.transform.position.z);
		string str = StormLocalization.Get("coinType1");
		UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", new object[] {str, pos});
	}

	 //显示钻石数
	public void ShowDiamond()
	{
		if(diamondNum != null)
			diamondNum.text = MUtils.FormatNumber(RoleDataCenter.roleInfoData.roleResBean.diamond);
	}
	public void OnAddDiamondBtnClicked ()
	{	
		// Unlike the gold button, there is no GM switch-off check here; only the role's open state
		// for function 7 is tested.
		if (!RoleDataCenter.IsFunctionOpened(7))
		{
			NewFunctionTemplateVO VO = NewFunctionTemplateVODataCenter.GetTemplateVO(7, true);
			MUtils.ShowNotice(StormLocalization.Get(VO.clickTips), null, null);
			return;
		}
		
		UIPanelManagerMainCity.GetInstance().OpenPanel("RechargePanel");		
	}
	
	public void OnShowDiamondTips()
	{
		if(diamondBg == null)
			return;
		Vector3 pos = new Vector3(diamondBg.transform.position.x, diamondBg.transform.position.y - 45f / (UIRoot.list[0].manualHeight/2), diamondBg.transform.position.z);
		string str = StormLocalization.Get("coinType2");
		UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", new object[] {str, pos});
	}

	//货币类型
	public void ShowMoney()
	{
		if(exchangeNum == null)
			return;
		
		// The owned count and icon both come from the common item info for exchangeType. The icon
		// changes only if the exchange background has a UIImageCtrl.
		CommonItemInfoBundle itemBundle = MaterialOriginPanel.GetCommonItemInfo((int)exchangeType, 0, true);
		exchangeNum.text = itemBundle.ownCount.ToString();
		UIImageCtrl exchangeIcon = exchangeBg != null ? exchangeBg.GetComponent<UIImageCtrl>() : null;
		if(exchangeIcon != null)
		{
			exchangeIcon.SetImage(itemBundle.iconID);
		}
	}
	public void OnAddExchangeBtnClicked ()
	{	
		switch(exchangeType)
		{
		case EItemType.Essence: 
			UIPanelManagerMainCity.GetInstance().OpenPanel("TreasureShop");
			break;
		// Club contribution and gold pet score have no add action, so clicking does nothing for
		// them.
		case EItemType.ClubContribute:
			break;
		case EItemType.GoldPetScore:
			break;
		}
	}
	
	public void OnShowExchangeTips()
	{
		if(exchangeBg == null)
			return;
		Vector3 pos = new Vector3(exchangeBg.transform.position.x, exchangeBg.transform.position.y - 45f / (UIRoot.list[0].manualHeight/2), exchangeBg.transform.position.z);
		// The tip text is the localized typeID of the coin template. If there is no template for
		// this type, no tip opens.
		coinTemplateVO vo = coinTemplateVODataCenter.GetTemplateVO((int)exchangeType, true);
		if(vo != null)
		{
			string str = StormLocalization.Get(vo.typeID);
			UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", new object[] {str, pos});
		}
	}
}
