/*
 * Grid cell for one agreement paragraph. It shows the text, sets cellHeight to the label height
 * minus 30, and moves the collider's center to match.
 */
using UnityEngine;
using StormSDK;

public class UIUserAgreementListItem : UISuperGridItemCtrl
{
    public UILabel contentLabel;

    string contentData;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        contentData = data.mDataBase as string;

        // 如果没有条目数据,就直接返回
        if (string.IsNullOrEmpty(contentData))
        {
            // Null or empty text leaves the label, height and collider as they were from earlier
            // use.
            return;
        }

        contentLabel.text = contentData;

        cellHeight = contentLabel.height - 30;
        BoxCollider boxCollicer = GetComponent<BoxCollider>();
        // The collider's center moves down by half the cell height. A label 230 high gives a
        // cellHeight of 200 and a center y of -100.
        boxCollicer.center = new Vector3(0, -cellHeight * 0.5f, 0);
    }
}
