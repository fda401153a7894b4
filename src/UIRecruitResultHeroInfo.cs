/*
 * Shows a hero's description labels, then flies four of them in one after another. SetInfo(int)
 * reads the hero location template, fills every label, hides the four labels to be animated, and
 * starts a tween on lineLeft whose steps call FlyInAnimation for each label.
 */
using FengBao_StaticData;
using UnityEngine;

public class UIRecruitResultHeroInfo : MonoBehaviour {

	public UILabel heroNameValue;
	public UILabel heroLocationValue;
	public UILabel coreSkillValue;
	public UILabel coreSkillTipValue;
	public UILabel unlockLvValue;
	public UILabel heroTipValue;

	public GameObject lineLeft;

	public void SetInfo(int heroId)
	{
		HeroLocationTemplateVO tmpl = HeroLocationTemplateVODataCenter.GetTemplateVO(heroId,true);
		SetInfo(tmpl);
		// The labels are hidden first so that FlyInAnimation can show each one at its start offset
		// instead of in place.
		heroLocationValue.gameObject.SetActive(false);
		coreSkillValue.gameObject.SetActive(false);
		unlockLvValue.gameObject.SetActive(false);
		coreSkillTipValue.gameObject.SetActive(false);

		// The four fly-ins are given step values 0, 0.1, 0.1 and 0.1 in this order: location, core
		// skill, unlock level, then skill tip.
		TweenArray.Begin(lineLeft,0.4f,new TweenData[]{new TweenFunctionData(gameObject,0,()=>{FlyInAnimation(heroLocationValue.gameObject);}),
			new TweenFunctionData(gameObject,0.1f,()=>{FlyInAnimation(coreSkillValue.gameObject);}),
			new TweenFunctionData(gameObject,0.1f,()=>{FlyInAnimation(unlockLvValue.gameObject);}),
			new TweenFunctionData(gameObject,0.1f,()=>{FlyInAnimation(coreSkillTipValue.gameObject);}),
		});
	}

	private void SetInfo(HeroLocationTemplateVO tmpl)
	{
		// The name color comes from the hero template's grade, while the name text comes from the
		// location template.
		HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO (tmpl.heroID, true);
		heroNameValue.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(tmpl.nameType) + "[-]";
		heroLocationValue.text = StormLocalization.Get (tmpl.heroLocationID);
		coreSkillValue.text = StormLocalization.Get (tmpl.coreSkillsID);
		coreSkillTipValue.text = StormLocalization.Get (tmpl.coreSkillsTipsID);
		unlockLvValue.text = StormLocalization.Get (tmpl.unlockLvID);
		heroTipValue.text = StormLocalization.Get (tmpl.heroTipsID);
	}

	private void FlyInAnimation(GameObject go)
	{
		float animateTime = 0.3f;
		float leftDistance = 300;
		go.SetActive (true);
		Vector3 pos = go.transform.localPosition;
		// Each label starts 300 units to the right of where it was placed and moves back over 0.3
		// seconds.
		go.transform.localPosition = new Vector3(pos.x + leftDistance, pos.y, pos.z);
		TweenPosition.Begin (go, animateTime, pos);
		// The final function step sets the saved position exactly, so the label ends where it
		// started.
		TweenArray.Begin (go, animateTime, new TweenData[]{new TweenPositionData(go,animateTime,pos),new TweenFunctionData(go,0,()=>{go.transform.localPosition = pos;})});
	}
}
