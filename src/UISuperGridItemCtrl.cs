using UnityEngine;

/// <summary>
/// Base of an item in a UISuperGrid: it shows its data, keeps its selected state, and on a click sends the
/// grid's click method, with itself as the argument, to the grid's handler object.
/// </summary>
public class UISuperGridItemCtrl : MonoBehaviour
{
    [HideInInspector]
    public GameObject handleObject;
    [HideInInspector]
    public string clickFunctionName;
    [HideInInspector]
    public float cellHeight = 80f;

    protected UISuperGridItemInfo gridData;

    public virtual void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
    }

    public virtual void SetSelectedState(bool selected)
    {
        if (gridData != null)
        {
            gridData.bSelectedState = selected;
        }
    }

    public virtual void OnClick()
    {
        if (handleObject != null && !string.IsNullOrEmpty(clickFunctionName))
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
