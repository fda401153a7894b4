/*
 * Grid cell for one game server. SetInfo reads the GameServerVO behind the cell, shows its name,
 * picks a status sprite and an optional tag sprite from LoginManager's lookup tables, and applies
 * the grid's selected flag. A click is forwarded by SendMessage to the assigned handler.
 */
using StormSDK;
using UnityEngine;

public class UIItemChooseServerDetail : UISuperGridItemCtrl
{
    public GameServerVO serverIfo;
    public UILabel lblServerName;
    public UISprite serverStatus;
    public UISprite serverTag;

    private UISuperGridItemInfo gridData;

    //设置是否选中
    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }

    //设置数据
    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;

        serverIfo = data.mDataBase as GameServerVO;
        SetGameServerTag(serverIfo.serverState);
        SetGameServerStatus(serverIfo.serverWorking);
        lblServerName.text = serverIfo.serverName;

        SetSelectedState(gridData.bSelectedState);

    }

    //设置状态
    public void SetGameServerStatus(int status)
    {
        if (null != serverStatus)
        {          
            // The status value is used directly as an index into imageStatus, so it must lie
            // within that table.
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }
    public void SetGameServerTag(int tag)
    {
        if (null != serverTag)
        {
            // A tag of zero or less hides the tag sprite and skips the lookup; positive tags index
            // imageTag directly.
            serverTag.gameObject.SetActive(tag > 0); 
            if (tag > 0)
                serverTag.spriteName = LoginManager.imageTag[tag];                     
        }
    }

    //点击响应   
    public override void OnClick()
    {
        if ((null != handleObject) && (null != clickFunctionName))
        {                      
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }

}
