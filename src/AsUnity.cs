/*
 * Unity component that turns off portrait autorotation outside the macOS editor and draws three
 * charge buttons. Each button shows the forced input panel with the platform-charge text, looks up
 * a charge template by id and passes it to RechargeManager.SDKRecharge.
 */
using UnityEngine;

public class AsUnity : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }

       
	} // Start

    private void OnGUI()
    {
        if (GUI.Button(getRectByNo(6), "(1元)id = 9"))     //支付
        {  
            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), true);
            ChargeTemplateVO tempVO = ChargeTemplateVODataCenter.GetTemplateVO(9);
            RechargeManager.GetInstance().SDKRecharge(tempVO);    
        }
        if (GUI.Button(getRectByNo(7), "(2元)id = 8"))     //支付
        {

            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), true);
            ChargeTemplateVO tempVO = ChargeTemplateVODataCenter.GetTemplateVO(8);
            RechargeManager.GetInstance().SDKRecharge(tempVO);
        }

        if (GUI.Button(getRectByNo(8), "(4元)id = 7"))     //支付
        {
            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), true);
            ChargeTemplateVO tempVO = ChargeTemplateVODataCenter.GetTemplateVO(7);
            RechargeManager.GetInstance().SDKRecharge(tempVO);
        }

    }

    Rect getRectByNo(int no)
    {
        // Lays buttons on a grid: no % 3 picks one of three columns 180 px apart and no / 3 a row
        // 70 px apart; e.g. no 6 gives x = width/2 - 290, y = 440, and no 8 gives x = width/2 + 70
        // on that row.
        return new Rect(Screen.width / 2 - (2 - no % 3) * 180 + 70, 70 * (no / 3) + 300, 160, 60);
    }




	
}
