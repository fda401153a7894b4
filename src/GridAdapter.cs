using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a UISuperGrid for a panel: it fills the grid, keeps which entry is selected (matched by isSame across
/// refreshes), passes item clicks on to the panel's method, and shows changed data in the items it has.
/// </summary>
public class GridAdapter : MonoBehaviour
{
    private UISuperGrid grid;
    private Func<object, object, bool> isSame;
    private List<object> dataList = new List<object>();
    private object selectedData;
    private GameObject handler;
    private string functionName;

    public void Init(UISuperGrid grid, Func<object, object, bool> isSame)
    {
        this.grid = grid;
        this.isSame = isSame;
    }

    /// <summary>
    /// One item per entry; a click selects the item, then sends functionName with the item to handler.
    /// </summary>
    public void SetInfoList<T>(List<T> list, GameObject itemPrefab, GameObject handler, string functionName)
    {
        this.handler = handler;
        this.functionName = functionName;
        dataList = list.ConvertAll(data => (object)data);
        grid.SetCallBackFunction(gameObject, "OnGridItemClick");
        grid.SetInfoList(list, itemPrefab);
        selectedData = dataList.Find(data => selectedData != null && isSame(data, selectedData));
        ShowSelection();
    }

    /// <summary>
    /// Clicks the item at index, as the user would.
    /// </summary>
    public void SelectIndex(int index)
    {
        grid.SelectItem(index);
    }

    /// <summary>
    /// Shows each item's data again, and which one is selected.
    /// </summary>
    public void RefreshShowingItem()
    {
        for (int i = 0; i < grid.itemObjList.Count && i < dataList.Count; i++)
        {
            UISuperGridItemCtrl ctrl = grid.itemObjList[i].GetComponent<UISuperGridItemCtrl>();
            ctrl.SetInfo(new UISuperGridItemInfo { mDataBase = dataList[i], bSelectedState = dataList[i] == selectedData });
        }
        ShowSelection();
    }

    public void ClearObjList()
    {
        grid.ClearObjList();
        dataList.Clear();
    }

    private void ShowSelection()
    {
        for (int i = 0; i < grid.itemObjList.Count && i < dataList.Count; i++)
        {
            grid.itemObjList[i].GetComponent<UISuperGridItemCtrl>().SetSelectedState(dataList[i] == selectedData);
        }
    }

    private void OnGridItemClick(UISuperGridItemCtrl item)
    {
        int index = grid.itemObjList.IndexOf(item.gameObject);
        selectedData = index >= 0 && index < dataList.Count ? dataList[index] : null;
        ShowSelection();
        if (handler != null)
        {
            handler.SendMessage(functionName, item, SendMessageOptions.DontRequireReceiver);
        }
    }
}
