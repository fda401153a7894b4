/*
 * Prompt about binding an account: opening it sets a static flag on LoginManager, and the bind
 * button sets the binding-in-progress flag, opens the registration panel and then closes itself.
 */
using UnityEngine;

public class UIBindAccountPanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        LoginManager.everOpendBindAccountPanel = true;
    }
    public void OnBindAccountClicked()
    {
        LoginManager.isBindAccountIng = true;
        UIPanelManagerGlobal.GetInstance().OpenPanel("BindAccountRegistKoreapanel");
        CloseClick();
    }
    public void OnNotBindClicked()
    {
        CloseClick();
    }
}
