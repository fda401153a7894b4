/*
 * Account drop-down for the login form. The input field shows the current account name cut to 12
 * characters. The list beneath it is filled from LoginManager.everLoginAccountLst. Items call back
 * by name to choose an account or to delete it from the saved history. The arrow button toggles
 * the list open and closed with a scale tween, and the arrow sprite flips to match.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDropDownChooseList : MonoBehaviour {
    [HideInInspector]  public string curAccountName; 
    [HideInInspector]
    public string CurAccountName
    {
        get { return curAccountName; }
        set
        {
            curAccountName = value;
            // The full name is stored and only the displayed text is shortened.
            // IsPlayerEnterAccountSelf compares against both forms for this reason.
            inputAccount.value = MUtils.TruncateString(curAccountName, 12, "...");
        }
    }
    public UIInput inputAccount;
    public UISprite spriteArrow;
    public UISuperGrid gridDownList;
    public GameObject prefabDownItem;
    public TweenScale tweenGridScale;
    private EmArrowStatus arrowDirectionStatus = EmArrowStatus.Down;
    public EmArrowStatus ArrowDirectionStatus
    {
        get { return arrowDirectionStatus; }
        set
        {
            arrowDirectionStatus = value;
            if (arrowDirectionStatus == EmArrowStatus.Up)
            {
                // localRotation is a quaternion. After a 180° turn about x from an unrotated
                // sprite its x component is 1, and before the turn it is 0. The two checks use
                // those values so that repeated sets do not rotate the sprite again.
                if (spriteArrow.transform.localRotation.x == 0)
                {
                    spriteArrow.transform.Rotate(new Vector3(180, 0, 0));
                }
            }
            else
            {
                if (spriteArrow.transform.localRotation.x == 1)
                {
                    spriteArrow.transform.Rotate(new Vector3(-180, 0, 0));
                }
            }
        }
    }

    public bool IsPlayerEnterAccountSelf()
    {
        // True only when the input matches neither the stored name nor its shortened form, meaning
        // the user typed something. Take a 16-character account shown as its first 12 characters
        // plus "...". That display text equals the truncated form, so this returns false, and the
        // caller uses the full stored name.
        return inputAccount.value != CurAccountName && inputAccount.value != MUtils.TruncateString(curAccountName, 12, "...");
    }

    public void RefreshItemList(bool isRePosition)
    {
        gridDownList.SetInfoList<string>(LoginManager.everLoginAccountLst, prefabDownItem, false, isRePosition);
        // "SelectedOneItem" must match the private method's name. Items also send
        // "OnDeleteOneItem" to this same object.
        gridDownList.SetCallBackFunction(gameObject, "SelectedOneItem", true);
    }
    private void SelectedOneItem(UIItemChooseAccount accountItem)
    {
        CurAccountName = accountItem.accountName;
        // Picking an account also closes the list.
        OnArrowUpClicked();
    }
    private void OnDeleteOneItem(UIItemChooseAccount accountItem)
    {
        if (LoginManager.everLoginAccountLst.Contains(accountItem.accountName))
        {
            // If the deleted account is the saved login, the saved account and password are
            // cleared and written back before the history entry is removed.
            if (LoginManager.loginAccount == accountItem.accountName)
            {
                LoginManager.loginAccount = string.Empty;
                LoginManager.loginPassword = string.Empty;
                LoginManager.SavePlayerPrefs();
            }
            LoginManager.everLoginAccountLst.Remove(accountItem.accountName);
            LoginManager.SaveEverLoginAccountColPrefs();
        }
        if (CurAccountName == accountItem.accountName)
        {
            // When the shown account is deleted, the display falls back to the first remaining
            // history entry, or to empty if none are left.
            if (LoginManager.everLoginAccountLst.Count != 0)
            {
                CurAccountName = LoginManager.everLoginAccountLst[0];
            }
            else
            {
                CurAccountName = string.Empty;
            }
        }
        // Redrawn without repositioning so the list does not jump while it is open.
        RefreshItemList(false);
    }
    public void OnArrowDownClicked()
    {
        if (ArrowDirectionStatus == EmArrowStatus.Down)
        {
            ArrowDirectionStatus = EmArrowStatus.Up;
            // The list is refilled on each expand, with repositioning, so it reflects the current
            // history.
            RefreshItemList(true);
            tweenGridScale.Play();
        }
        else
        {
            OnArrowUpClicked();
        }
    }
    public void OnArrowUpClicked()
    {
        tweenGridScale.PlayReverse();
        ArrowDirectionStatus = EmArrowStatus.Down;
    }
}
