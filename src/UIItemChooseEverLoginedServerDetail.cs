/*
 * Grid row for a server the player has logged into before. It shows the server number, name, state
 * tag and status sprite, along with the role's name, level and head icon. A click passes this row
 * to the owning object by method name.
 */
using UnityEngine;

public class UIItemChooseEverLoginedServerDetail : UISuperGridItemCtrl {
    public GameServerEverLogedVO serverIfo;
    public UILabel lblServerNumber;
    public UILabel lblServerName;
    public UILabel lblRoleName;
    public UILabel lblRoleLev;
    public UIImageCtrl headIcon;
    public UISprite serverStatus;
    public UISprite serverTag;
    private UISuperGridItemInfo gridData;
    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }
    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.gridData = data;
        this.serverIfo = (GameServerEverLogedVO)data.mDataBase;
        // serverState drives the tag and serverWorking drives the status sprite. Both are used as
        // indexes into LoginManager's sprite-name tables.
        SetGameServerTag(serverIfo.serverVOInfo.serverState);
        SetGameServerStatus(serverIfo.serverVOInfo.serverWorking);
        // A server whose showServerID is 5 is labelled "S5".
        lblServerNumber.text = "S" + serverIfo.serverVOInfo.showServerID.ToString();
        lblServerName.text = serverIfo.serverVOInfo.serverName;
        lblRoleLev.text = serverIfo.level.ToString();
        lblRoleName.text = serverIfo.name;
        headIcon.SetImage(serverIfo.headIcon);
        // Selection is restored from the grid data, so a reused row shows the right highlight.
        SetSelectedState(this.gridData.bSelectedState);
    }

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }
    public void SetGameServerTag(int tag)
    {
        if (serverTag != null)
        {
            // The tag sprite is shown only for values above 0. Zero or below hides it without
            // reading the table.
            serverTag.gameObject.SetActive(tag > 0);
            if (tag > 0)
            {
                serverTag.spriteName = LoginManager.imageTag[tag];
            }
        }
    }

    public override void OnClick()
    {
        if (handleObject != null && this.clickFunctionName != null)
        {
            // Does nothing until the grid has set both the handler object and the callback name.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
