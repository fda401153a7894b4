/*
 * Entrance panel for the competitive PvE modes. It lists the entrance templates whose function is
 * opened for the role, binds two guide mount points to the enter buttons of the first two items,
 * and starts the matching scene when an item is clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using StormFile;

public class UICompetitivePVEEntrance : UIPanelCtrlBase {
    public UISuperGrid grid;
    public GameObject itemPerfab;
    public UIScrollView scrollView;
	
	public GuideMountPointCtrl towerMountPoint;
	public GuideMountPointCtrl wayToSkyMountPoint;

    private List<CompetiveEntranceTemplateVO> competiveEntranceInfoList;

    protected override void _OnOpen(params object[] obj) {
		// Both mount points start hidden, so only those bound in RefreshGrid become visible.
		towerMountPoint.gameObject.SetActive(false);
		wayToSkyMountPoint.gameObject.SetActive(false);
        base._OnOpen(obj);
        Init();
        RefreshGrid();
    }

	protected override void _OnClose()
	{
		base._OnClose();
		// Both the component and its object are checked before hiding on close.
		if (towerMountPoint != null && towerMountPoint.gameObject != null)
		{
			towerMountPoint.gameObject.SetActive(false);
		}
		if (wayToSkyMountPoint != null && wayToSkyMountPoint.gameObject != null)
		{
			wayToSkyMountPoint.gameObject.SetActive(false);
		}
	}

    private void Init() {
        competiveEntranceInfoList = new List<CompetiveEntranceTemplateVO>();
        // Templates are kept in template order, and only those whose functionId is opened.
        foreach (var item in CompetiveEntranceTemplateVODataCenter.instance.array) {
            if (RoleDataCenter.IsFunctionOpened(item.functionId))
            {
                competiveEntranceInfoList.Add(item);
            }
        }
    }

    private void RefreshGrid() {
        // An empty list clears the grid. SetInfoList is still called afterwards.
        if (competiveEntranceInfoList == null || competiveEntranceInfoList.Count == 0) {
            grid.ClearObjList();
        }

        grid.SetInfoList<CompetiveEntranceTemplateVO>(competiveEntranceInfoList, itemPerfab);
        grid.SetCallBackFunction(this.gameObject, "OnCompetivePVEEntranceItemClick");
		
		// The first item's enter button gets the tower mount point and the second gets the
		// way-to-sky one. Positions are copied once at refresh time, so they do not follow later
		// movement.
		if (grid.itemObjList.Count > 0)
		{
			Transform trans = grid.itemObjList[0].GetComponent<UICompetitivePVEEntranceItem>().enterBtn;
			towerMountPoint.bindOjbect = trans.gameObject;
			towerMountPoint.transform.position = trans.position;
			towerMountPoint.gameObject.SetActive(true);
		}
		
		if (grid.itemObjList.Count > 1)
		{
			Transform trans = grid.itemObjList[1].GetComponent<UICompetitivePVEEntranceItem>().enterBtn;
			wayToSkyMountPoint.bindOjbect = trans.gameObject;
			wayToSkyMountPoint.transform.position = trans.position;
			wayToSkyMountPoint.gameObject.SetActive(true);
		}
    }

    void OnCompetivePVEEntranceItemClick(UICompetitivePVEEntranceItem itemDetail) {
        if (itemDetail.competiveEntranceData != null) {
            // Only the tower and Warhighest function IDs start a scene. Any other ID does nothing.
            switch ((EmFunctionID)itemDetail.competiveEntranceData.functionId) {
                case EmFunctionID.InfiniteTower:
                    Main.StartTowerScene();
                    break;
                case EmFunctionID.Warhighest:
                    Main.StartWarhighestScene();
                    break;

            }
        }

    }
}
