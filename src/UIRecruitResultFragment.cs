/*
 * Fills a fragment card from a hero debris record: the icon, type icon, quality and fragment
 * backgrounds, and a colored name.
 */
using UnityEngine;

public class UIRecruitResultFragment : MonoBehaviour {
	public UITextureCtrl icon;
	public UISprite bg;
	public UISprite type;
	public UISprite fragmentBg;
	public UILabel namelabel;
	public UITextureCtrl commonbg;


	public void SetData(HeroDebrisData data, bool isShowTexture = true)
	{
		if (data == null || data.heroDebrisTmpl == null) {
			return;
		}
		// The hero template ID is the debris heroID divided by 100 with the remainder dropped; for
		// example, 123401 gives 1234.
		HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO (data.heroDebrisTmpl.heroID / 100, true);
		if (icon != null && isShowTexture == true) {
			icon.SetTexture(heroTmpl.littleOriginal);
		}
		// Only the last digit of heroType picks the icon; for example, 23 gives 3.
		type.spriteName	= MUtils.GetHeroTypeIconName(heroTmpl.heroType % 10);
		bg.spriteName = MUtils.GetCardQualityBgName(heroTmpl.grade,heroTmpl.reincarnation == 1);
		fragmentBg.spriteName = MUtils.GetCardFragmentQualityBgName(heroTmpl.grade);
		// The name is wrapped in the grade color, and "[-]" closes that NGUI color tag.
		namelabel.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
		if (commonbg != null) {
			commonbg.SetTexture (9500001);
		}
	}
}
