/*
 * Fills a hero card from HeroData the same way as the fragment card, minus the fragment
 * background; null data or a null template leaves the card untouched.
 */
using UnityEngine;

public class UIRecruitResultHero : MonoBehaviour {
	public UITextureCtrl icon;
	public UISprite bg;
	public UISprite type;
	public UILabel namelabel;
	public UITextureCtrl commonbg;

	public void SetData(HeroData data, bool showTexture = true)
	{
		if (data == null || data.heroTmpl == null) {
			return;
		}
		HeroTemplateVO heroTmpl = data.heroTmpl;
		// The icon texture is skipped when there is no icon control or showTexture is false.
		if (icon != null && showTexture == true) {
			icon.SetTexture(heroTmpl.littleOriginal);
		}
		type.spriteName	= MUtils.GetHeroTypeIconName(heroTmpl.heroType % 10);
		bg.spriteName = MUtils.GetCardQualityBgName(heroTmpl.grade,heroTmpl.reincarnation == 1);
		namelabel.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
		if (commonbg != null) {
			commonbg.SetTexture (9500001);
		}
	}
}
