/*
 * Plays a card flip between two objects: the first shrinks on X to zero over PerTime, then OnFlip
 * hides it, shows the second, and grows that one from zero width over afterTime. The pair is kept
 * in fields between the two steps.
 */
using UnityEngine;

public class UIRecruitFlipAnimation : MonoBehaviour {

	public const float PerTime = 0.15f;
	public const float afterTime = 0.4f;
	
	private GameObject firstGo;
	private GameObject secondGo;
	
	public void StartAnimation(GameObject firstGo, GameObject secondGo)
	{
		this.firstGo = firstGo;
		this.secondGo = secondGo;
		firstGo.SetActive (true);
		secondGo.SetActive (false);
		secondGo.transform.localScale = new Vector3 (0f, 1f, 1f);
		firstGo.transform.localScale = new Vector3 (1f, 1f, 1f);
		TweenScale.Begin (firstGo, PerTime, new Vector3 (0f, 1f, 1f));
		// OnFlip is invoked by name, so renaming it breaks the flip. A second StartAnimation
		// before it fires replaces the stored pair.
		Invoke ("OnFlip", PerTime);
	}
	
	private void OnFlip()
	{
		firstGo.SetActive (false);
		secondGo.SetActive (true);
		firstGo.transform.localScale = new Vector3 (1f, 1f, 1f);
		TweenScale.Begin (secondGo, afterTime, new Vector3 (1f, 1f, 1f));
	}
}
