/*
 * Switches the shared view to the player's own fight: it hides the top-8 bracket and shows
 * myFightCtrl, touching each one only when its state differs.
 */
using UnityEngine;

public class CompetitionMyFightPage : MonoBehaviour
{
	public CompetionTop8Ctrl top8Ctrl;
	public GameObject myFightCtrl;
	
	public void SetData()
	{
		if (top8Ctrl.gameObject.activeSelf)
		{
			top8Ctrl.gameObject.SetActive(false);
		}
		
		if (!myFightCtrl.gameObject.activeSelf)
		{
			myFightCtrl.gameObject.SetActive(true);
		}
	}
}
