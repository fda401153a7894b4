/*
 * Shows the description of the check wave passed as the first open argument. On Enter it records
 * that wave's ID in BattleFieldDataCenter and sends a check request for that ID to the server. The
 * other button opens the arena line-up panel.
 */
using UnityEngine;

public class FbChallengeUIpanel : UIPanelCtrlBase
{
    public UILabel lblWaveDes;
    BattlePvPCheckTemplateVO battlePvPCheckData;

    protected override void _OnOpen(params object[] obj)
    {
        SetInfo((BattlePvPCheckTemplateVO)(obj[0]));
    }

    private void SetInfo(BattlePvPCheckTemplateVO tempdata)
    {
        battlePvPCheckData = tempdata;
        lblWaveDes.text = StormLocalization.Get(battlePvPCheckData.descPvPCheck);
    }

    public void OnEnterBtnClicked()
    {
        if (battlePvPCheckData != null)
        {
            BattleFieldDataCenter.CurPVPCheckWaveID = battlePvPCheckData.ID;
            WarCGMessage.CG_Pvp_CheckInfo(battlePvPCheckData.ID);
        }  
    }

    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel");
    }
}
