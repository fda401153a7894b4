/*
 * Grid item that shows either a hero card or a hero fragment card, and can spin and play effects.
 * SetData switches between the two child views by the exact runtime type of the data. ShowRotate
 * starts a spin that Update advances each frame, and the spin ends by calling
 * parentPanel.HideNormalHero once.
 */
using UnityEngine;

public class UIRecruitPreviewItem : UISuperGridItemCtrl
{
	public HeroData heroData;
	public HeroDebrisData heroFragData;
	public UIRecruitResultPanel parentPanel;
	public UIRecruitResultFragment fragment;
	public UIRecruitResultHero hero;

	public UIParticleEffect backEffect;
	public UIParticleEffect frontEffect;

	private float curRotatation = 0;
	private bool rotateFlag = false;
	private float totalRotation = 720;
	private float rotateSpeed = 60;

	public override void SetInfo (UISuperGridItemInfo data)
	{		
		SetData (data.mDataBase);
	}

	public void SetData(object data, bool isShowTexture = false)
	{
		// These are exact type checks: a subclass of either data type, or any other type, leaves
		// both views unchanged.
		if (data.GetType () == typeof(HeroData)) {
			hero.gameObject.SetActive (true);
			fragment.gameObject.SetActive (false);
			heroData = data as HeroData;
			hero.SetData (heroData);
		} else if (data.GetType () == typeof(HeroDebrisData)) {
			hero.gameObject.SetActive (false);
			fragment.gameObject.SetActive (true);
			heroFragData = data as HeroDebrisData;
			fragment.SetData (heroFragData,isShowTexture);
		}
	}

	public void ShowRotate(float totalRotation = 720)
	{
		rotateFlag = true;
		curRotatation = 0;
		this.totalRotation = totalRotation;
	}

	public void PlayBackEffect()
	{
		backEffect.gameObject.SetActive (true);
		backEffect.Play ();
	}

	public void PlayFrontEffect()
	{
		frontEffect.gameObject.SetActive (true);
		frontEffect.Play ();
		// HideFrontEffect is invoked by name, so the front effect hides itself two seconds after
		// it starts.
		Invoke ("HideFrontEffect", 2.0f);
	}
	
	private void HideFrontEffect()
	{
		frontEffect.gameObject.SetActive (false);
	}

	void Update () {
		// No rotation happens without parentPanel. Each frame turns the item 60 degrees, so the
		// default 720 finishes after 12 frames, a count tied to frame rate rather than time.
		if (parentPanel != null && rotateFlag == true) {
			if (curRotatation < totalRotation) {
				curRotatation += rotateSpeed;
				transform.Rotate (Vector3.forward, rotateSpeed);
			} else if (rotateFlag == true) {
				rotateFlag = false;
				parentPanel.HideNormalHero ();
			}
		}
	}
}
