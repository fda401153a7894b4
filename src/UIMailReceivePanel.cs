/*
 * Popup listing one mail's attachments, with a claim button. On open it rebuilds the icons from
 * the mail passed as the first argument and subscribes to the attachment-received event. Any such
 * event with a payload closes the panel, and _OnClose unsubscribes. Claiming sends the mail key to
 * the server.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMailReceivePanel : UIPanelCtrlBase {

    private MailData mailData;
    public GameObject itemPerfab;
    public UIGrid itemGrid;

    private List<UIMailReceiveItem> receiveItemList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Without an argument, no icons are built and no subscription is made.
        if (obj.Length == 0)
        {
            return;
        }

        mailData = (MailData)obj[0];
        RefreshItemList(mailData.email.rewardDataList);

        DynamicDataCenter.RequestData(EmDataType.CHECK_ANNEX, CheckAnnex);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_ANNEX, CheckAnnex);
    }

    private void CheckAnnex(params object[] paras)
    {
        if (paras.Length <= 0)
            return;

        CloseClick();
    }

    public void OnReceiveClick()
    {
        if (mailData == null)
        {
            return;
        }

        EmailCGMessage.CG_Receive_Annex(mailData.email.key);
    }

    /// <summary>
    /// 刷新道具列表
    /// </summary>
    private void RefreshItemList(List<RewardData> list)
    {
        //删除老图标
        UIMailReceiveItem[] _itemArray = itemGrid.GetComponentsInChildren<UIMailReceiveItem>();

        foreach (UIMailReceiveItem item in _itemArray)
        {
            GameObject go = item.gameObject;
            // Destroy only takes effect at the end of the frame. Detaching first removes old icons
            // from the grid's children at once, so Reposition lays out only the new ones.
            if (null != go)
            {
                go.transform.parent = null;
                GameObject.Destroy(go);
                go = null;
            }
        }

        // Unused assets are unloaded on every refresh, even when the new list is empty.
        Resources.UnloadUnusedAssets();

        if (list == null || list.Count == 0)//没有附件
        {
            return;
        }

        //生成新图标
        for (int i = 0; i < list.Count; i++)
        {
            CreateItemIcon(list[i]);
        }

        itemGrid.Reposition();
    }

    private void CreateItemIcon(RewardData data)
    {
        // Each icon copies the grid's layer, is parented to the grid and has its local transform
        // reset, so Reposition alone decides its place.
        GameObject newItem = GameObject.Instantiate(itemPerfab);
        newItem.layer = itemGrid.gameObject.layer;
        newItem.transform.parent = itemGrid.transform;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;

        UIMailReceiveItem receiveItem = newItem.GetComponent<UIMailReceiveItem>();
        if (receiveItem != null)
        {
            receiveItem.Refresh(data);
        } 
    }
}
