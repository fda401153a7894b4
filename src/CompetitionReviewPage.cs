using UnityEngine;

/// <summary>
/// Shows either the top-8 bracket or myFightCtrl, depending on isShowTop8, which starts true. It
/// fills the bracket whichever one is visible.
/// </summary>
public class CompetitionReviewPage : MonoBehaviour
{
	public CompetionTop8Ctrl top8Ctrl;
	public GameObject myFightCtrl;
	
	private bool isShowTop8 = true;
	
	public void SetData()
	{
		top8Ctrl.gameObject.SetActive(isShowTop8);
		myFightCtrl.gameObject.SetActive(!isShowTop8);
		top8Ctrl.SetData();
	}
}
