/*
 * Server picker. Opening it reads LoginManager's full server list and splits it into areas of ten.
 * If a list of servers the player has logged into before exists, that list is added as an extra
 * area with ID -1 at the front. The area grid selects its first item, which fills one of two
 * detail grids. Picking a server closes the panel at once. Grid items reach the private handlers
 * by method name, so those names must match the strings passed to SetCallBackFunction. Closing
 * always sets LoginManager to LS_LOGIN_SUCCESS.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIChooseServerPanel : UIPanelCtrlBase {
    /// <summary>
    /// Number of servers in each area. Changing it changes how many areas appear and which servers
    /// each one holds.
    /// </summary>
    public const int NUMBER_IN_ONE_PAGE = 10;
    public UILabel lblLastLoginServerNumber;
    public UILabel lblLastLoginServerName;
    public UISuperGrid gridServerDetail;
    public GameObject itemSeverDetailPrefab;
    public UISuperGrid gridEverLoginedServerDetail;
    public GameObject itemEverLoginedSeverPrefab;
    public UISuperGrid gridServerArea;
    public GameObject itemSeverAreaPrefab;

    /// <summary>
    /// Area list rebuilt on every refresh. It is reused rather than reallocated after the first
    /// open.
    /// </summary>
    private List<GameServerArea> gmItemServerAreaData;
    private GameServerVO userSelectedServer;
    private UIItemChooseServerDetail userSelectedServerItem; 
    private UIItemChooseEverLoginedServerDetail userSelectedEverLoginedServerItem;
    private UIItemChooseServerArea userSelectedAreaItem;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        InitUI();
        // The selection is cleared on every open. Closing without a pick leaves LoginManager's
        // selected server as it was.
        userSelectedServer = null;
        SetLastLoginInfo();
        RefreshServerAreaList();
    }
    void InitUI()
    {
        gridServerDetail.ClearObjList();
        gridServerArea.ClearObjList();
    }
    public void ChooseServerEnterGame()
    {
        if(this.userSelectedServer != null)
        {
            LoginManager.GetInstance().SetSelectedServer(this.userSelectedServer);
        }
        // The panel closes even when nothing is selected. _OnClose then advances the login state
        // anyway.
        CloseClick();
    }
    protected override void _OnClose()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_LOGIN_SUCCESS);
    }
    public void SetLastLoginInfo()
    {
        // Both labels are blank when no last-login server is known.
        lblLastLoginServerNumber.text = LoginManager.lastLoginGameServer == null ? string.Empty : LoginManager.lastLoginGameServer.showServerID.ToString();
        lblLastLoginServerName.text = LoginManager.lastLoginGameServer == null ? string.Empty : LoginManager.lastLoginGameServer.serverName;
    }
    public void RefreshServerAreaList()
    {
        if (gmItemServerAreaData == null)
        {
            gmItemServerAreaData = new List<GameServerArea>();
        }
        else
        {
            gmItemServerAreaData.Clear();
        }
        GameServerArea serverArea = null;
        if (LoginManager.gameServersDataAll != null)
        {
            int areaID = 0;
            // Groups the servers into pages of NUMBER_IN_ONE_PAGE. For 23 servers, i takes the
            // values 0, 10 and 20, which gives areas 0, 1 and 2 holding 10, 10 and 3 servers. An
            // empty list produces no areas.
            for (int i = 0; i < LoginManager.gameServersDataAll.Count; i = i + NUMBER_IN_ONE_PAGE)
            {
                serverArea = new GameServerArea(areaID);
                // The upper bound is the smaller of i+10 and Count, so the last area holds only
                // the leftover servers.
                for (int k = i; k < ((i + NUMBER_IN_ONE_PAGE) > LoginManager.gameServersDataAll.Count ? LoginManager.gameServersDataAll.Count : (i + NUMBER_IN_ONE_PAGE)); k++)
                {
                    serverArea.gameServers.Add(LoginManager.gameServersDataAll[k]);
                }
                gmItemServerAreaData.Add(serverArea);
                areaID++;
            }
        }
        if(LoginManager.everLoginedServerList != null)
        {
            // Area ID -1 marks the history area. SelectedOneServerArea relies on that value to
            // show the history grid instead of the plain server grid.
            serverArea = new GameServerArea(-1);
            for (int i = 0; i < LoginManager.everLoginedServerList.Count; i++)
            {
                serverArea.gameServersEverLogined.Add(LoginManager.everLoginedServerList[i]);
            }
            // Inserted at index 0, so it becomes the area that is selected by default below. This
            // happens even when the history list is empty.
            gmItemServerAreaData.Insert(0, serverArea);
        }
        gridServerArea.SetInfoList<GameServerArea>(gmItemServerAreaData, itemSeverAreaPrefab, false, false);
        // "SelectedOneServerArea" must stay the exact name of the private method below.
        gridServerArea.SetCallBackFunction(gameObject, "SelectedOneServerArea", true);
        if (gridServerArea.itemObjList != null && gridServerArea.itemObjList.Count > 0)
        {
            // Selects the first area automatically so a detail grid is filled as soon as the panel
            // opens.
            SelectedOneServerArea(gridServerArea.itemObjList[0].GetComponent<UIItemChooseServerArea>());
        }
    }
    private void SelectedOneServerArea(UIItemChooseServerArea serverArea)
    {
        // Only one area stays highlighted: the earlier item is unhighlighted before the new one is
        // stored.
        if(userSelectedAreaItem != null)
        {
            userSelectedAreaItem.SetSelectedState(false);
        }
        userSelectedAreaItem = serverArea;
        userSelectedAreaItem.SetSelectedState(true);
        if (userSelectedAreaItem.areaData.areaID != -1)
        {
            gridEverLoginedServerDetail.gameObject.SetActive(false);
            gridServerDetail.gameObject.SetActive(true);
            // The other detail grid is hidden. Each grid has its own prefab and its own callback
            // name.
            gridServerDetail.SetInfoList<GameServerVO>(serverArea.areaData.gameServers, itemSeverDetailPrefab, false, false);
            gridServerDetail.SetCallBackFunction(gameObject, "SelectedOneServerDetail", true);
        }
        else
        {
            gridEverLoginedServerDetail.gameObject.SetActive(true);
            gridServerDetail.gameObject.SetActive(false);
            gridEverLoginedServerDetail.SetInfoList<GameServerEverLogedVO>(serverArea.areaData.gameServersEverLogined, itemEverLoginedSeverPrefab, false, false);
            gridEverLoginedServerDetail.SetCallBackFunction(gameObject, "SelectedOneEverLoginedServerDetail", true);
        }

    }
    private void SelectedOneServerDetail(UIItemChooseServerDetail serverDetail)
    {
        if(userSelectedServerItem != null)
        {
            userSelectedServerItem.SetSelectedState(false);
        }
        // serverIfo is the GameServerVO itself. The history handler below reads serverVOInfo
        // instead.
        userSelectedServer = serverDetail.serverIfo;
        userSelectedServerItem = serverDetail;
        userSelectedServerItem.SetSelectedState(true);

        // Choosing a server also confirms it, so there is no separate enter step.
        ChooseServerEnterGame();
    }
    private void SelectedOneEverLoginedServerDetail(UIItemChooseEverLoginedServerDetail serverDetail)
    {
        if(this.userSelectedEverLoginedServerItem != null)
        {
            userSelectedEverLoginedServerItem.SetSelectedState(false);
        }
        userSelectedServer = serverDetail.serverIfo.serverVOInfo;
        userSelectedEverLoginedServerItem = serverDetail;
        userSelectedEverLoginedServerItem.SetSelectedState(true);
        // Confirms at once, like the plain server handler.
        ChooseServerEnterGame();
    }
}
