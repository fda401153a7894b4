/*
 * Grid item that shows a hero portrait and a colored name, with a power value derived from
 * template stats.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FengBao_StaticData;
using System;
using UnityEngine;

public class UIRecruitResultItem : UISuperGridItemCtrl {

	public HeroData heroData;
	public HeroPortraitCtrl heroPortrait;
	public UILabel nameLabel;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		heroData = data.mDataBase as HeroData;
		if(heroData == null)
		{
			return ;
		}
		HeroTemplateVO heroTemplate = heroData.heroTmpl;
		if(heroTemplate == null)
		{
			return;
		}

		// Power is the square root of attack times (5 × armor + 5 × magic resistance + hp), cut to
		// an int: attack 100, armor 10, resistance 10 and hp 400 give √50000 ≈ 223.6, so 223.
		int power = (int)Math.Sqrt(heroTemplate.attack * (heroTemplate.armor * 5 + heroTemplate.magicResistance * 5 + heroTemplate.hp));
		SetData (heroData.heroTmpl, 1, 0, power);
	}

	public void SetData(HeroTemplateVO heroTmpl, int lv, int stratum, long power)
	{
		if (heroTmpl == null) {
			return;
		}
		nameLabel.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get (heroTmpl.nameType) + "[-]";
		// The stratum 0 passed from SetInfo reaches the portrait.
		heroPortrait.SetPortrait(heroTmpl, stratum, 0);
	}
}
