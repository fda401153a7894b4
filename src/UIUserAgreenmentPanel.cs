/*
 * Agreement panel. It fills two grids with localized paragraphs and keeps the OK button enabled
 * only while both toggles are checked. OnOkBtnClicked checks again and shows a notice if a toggle
 * is off; otherwise it clears the agreement flag and continues the account login.
 */
using StormSDK;
using UnityEngine;

public class UIUserAgreenmentPanel : UIPanelCtrlBase
{
    public UIButton btnOK;
    public UIPanel scrollViewPanel;
    public BoxCollider dragContentBoxCollider;
    public UIScrollView scrollView;

    public UISuperGrid gridLeft;
    public UISuperGrid gridRight;
    public GameObject objLeftAgreement;
    public GameObject objRightAgreement;

    public UIToggle toggleAgreenmentLeft;
    public UIToggle toggleAgreenmentRight;

    void Update()
    {
    }

    protected override void _OnOpen(params object[] obj)
    {
        gridLeft.SetInfoList<string>(StormLocalization.agreementLeftStr, objLeftAgreement);
        gridRight.SetInfoList<string>(StormLocalization.agreementRightStr, objRightAgreement);

        // This runs once on open, so the button matches the toggles' starting values; the same
        // method also handles toggle changes.
        OnToggleValueChange();
    }

    /// <summary>
    ///  选项状态改变响应
    /// </summary>
    public void OnToggleValueChange()
    {
        // 按钮条件：“同意1”与“同意2”均打勾
        btnOK.isEnabled = toggleAgreenmentLeft.value && toggleAgreenmentRight.value;
    }

    /// <summary>
    /// 确定按钮响应
    /// </summary>
    public void OnOkBtnClicked()
    {
        // A null toggle is skipped here, whereas OnToggleValueChange reads both toggles directly.
        if (null != toggleAgreenmentLeft && !toggleAgreenmentLeft.value)
        {
            MUtils.ShowNotice(StormLocalization.Get("Read_UserAgreenmnet_First"));
            return;
        }
        if (null != toggleAgreenmentRight && !toggleAgreenmentRight.value)
        {
            MUtils.ShowNotice(StormLocalization.Get("Read_UserAgreenmnet_First"));
            return;
        }

        LoginManager.IsShowUserAgreenment = false;
        LoginManager.AccountLogin();
    }
}
