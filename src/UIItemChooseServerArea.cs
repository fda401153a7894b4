/*
 * Grid cell for one server area in the server-choice list. SetInfo reads the GameServerArea behind
 * the cell, builds its label and copies the grid's selected flag onto a highlight. A click is
 * forwarded by SendMessage to the handler object and method name assigned to the cell.
 */
using StormSDK;
using UnityEngine;

public class UIItemChooseServerArea : UISuperGridItemCtrl
{
    public UILabel lblArea;
    public GameServerArea areaData;
    public GameObject selectedBg;

    private UISuperGridItemInfo gridData;

    //设置数据
    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        // areaData is cast with "as", so a data object of another type leaves it null and the next
        // line throws.
        areaData = data.mDataBase as GameServerArea;

        // Area ID -1 marks the entry for servers already logged into, which gets a localized title
        // instead of a server range.
        if (areaData.areaID == -1)//我登录过(MyLoginedServers) 
        {
            lblArea.text = StormLocalization.Get("Login_My_Logind_Servers");
        }
        else if (areaData.gameServers.Count == 1)
        {
            lblArea.text = "S" + areaData.gameServers[areaData.gameServers.Count - 1].showServerID.ToString();
        }
        else
        {
            // The label runs from the last server in the list to the first. For a list whose show
            // IDs run 20 down to 11, the label is "S11~S20".
            lblArea.text = "S" + areaData.gameServers[areaData.gameServers.Count - 1].showServerID.ToString() + "~S" + areaData.gameServers[0].showServerID.ToString();
        }

        SetSelectedState(gridData.bSelectedState);
    }

    //设置是否选中
    public override void SetSelectedState(bool selected)
    {
        selectedBg.SetActive(selected);
        base.SetSelectedState(selected);
    }

    //点击响应   
    public override void OnClick()
    {
        // DontRequireReceiver means a handler object without the named method is ignored without
        // an error.
        if ((null != handleObject) && (null != clickFunctionName))
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }

}
