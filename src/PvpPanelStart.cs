/*
 * Runs the opening of a PvP start panel: Init resets it and fills both sides' info, the first
 * UpdateAnim call starts both slide tweens, and after PlayVs shows the VS object, UpdateAnim
 * reports completion.
 */
using UnityEngine;

public class PvpPanelStart : MonoBehaviour {

	public const float VS_EFFECT_TIME = 1.2f;

	public UITweener transLeft;
	public UITweener transRight;
	public GameObject goVS;

	public PvpPanelStartInfo leftInfo;
	public PvpPanelStartInfo rightInfo;

	float vsTimer;
	bool playFly = true;

	// return true opening complete
	public bool UpdateAnim()
	{
		if (playFly)
		{
			playFly = false;
			Fly();
			return false;
		}
		else if (vsTimer > 0)
		{
			vsTimer -= Time.deltaTime;
			// True comes back only on the frame the timer crosses zero; without a PlayVs call the
			// timer stays 0 and this returns false forever.
			if (vsTimer <= 0)
			{
				return true;
			}
		}

		return false;
	}

	public void PlayVs()
	{
		vsTimer = VS_EFFECT_TIME;
		goVS.SetActive(true);
	}

	public void Init()
	{
		vsTimer = 0;
		playFly = true;

		gameObject.SetActive(true);
		goVS.SetActive(false);

		leftInfo.Init(PvpDataCenter.leftInfo);
		rightInfo.Init(PvpDataCenter.rightInfo);
	}

	void Fly()
	{
		transLeft.ResetToBeginning();
		transLeft.enabled = true;
		transRight.ResetToBeginning();
		transRight.enabled = true;
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
