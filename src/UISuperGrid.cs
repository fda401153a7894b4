using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list that makes one item from a prefab for each entry of its data and stacks the items downwards by
/// their cell heights.
/// </summary>
public class UISuperGrid : MonoBehaviour
{
    [HideInInspector]
    public List<GameObject> itemObjList = new List<GameObject>();

    private GameObject handleObject;
    private string clickFunctionName;

    /// <summary>
    /// Replaces the items with one per entry. The selected state of the new items starts false; reposition
    /// lays them out again from the top.
    /// </summary>
    public void SetInfoList<T>(List<T> dataList, GameObject itemPrefab, bool selected = false, bool reposition = true)
    {
        ClearObjList();
        float y = 0f;
        foreach (T data in dataList)
        {
            GameObject item = Instantiate(itemPrefab);
            item.transform.SetParent(transform, false);
            item.SetActive(true);
            UISuperGridItemCtrl ctrl = item.GetComponent<UISuperGridItemCtrl>();
            ctrl.handleObject = handleObject;
            ctrl.clickFunctionName = clickFunctionName;
            ctrl.SetInfo(new UISuperGridItemInfo { mDataBase = data, bSelectedState = selected });
            item.transform.localPosition = new Vector3(0f, -y, 0f);
            y += ctrl.cellHeight;
            itemObjList.Add(item);
        }
    }

    /// <summary>
    /// The object and method that item clicks go to, for the items there are and those to come.
    /// </summary>
    public void SetCallBackFunction(GameObject handler, string functionName, bool applyToItems = true)
    {
        handleObject = handler;
        clickFunctionName = functionName;
        if (!applyToItems)
        {
            return;
        }
        foreach (GameObject item in itemObjList)
        {
            UISuperGridItemCtrl ctrl = item.GetComponent<UISuperGridItemCtrl>();
            ctrl.handleObject = handler;
            ctrl.clickFunctionName = functionName;
        }
    }

    /// <summary>
    /// Clicks the item at index.
    /// </summary>
    public void SelectItem(int index)
    {
        if (index >= 0 && index < itemObjList.Count)
        {
            itemObjList[index].GetComponent<UISuperGridItemCtrl>().OnClick();
        }
    }

    public void ClearObjList()
    {
        foreach (GameObject item in itemObjList)
        {
            item.SetActive(false);
            Destroy(item);
        }
        itemObjList.Clear();
    }
}
