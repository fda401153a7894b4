using UnityEngine;

/// <summary>
/// A full-screen blocker that takes all input while a request is on its way, with an optional message that
/// appears after a delay.
/// </summary>
public class ForceInputPanel : UIPanelCtrlBase
{
    public UILabel lblText;

    public static void ShowForceInputPanel(bool show, string text = null, bool showText = false, float delaySec = 0f)
    {
        ForceInputPanel panel = UIPanelManagerGlobal.GetInstance().forceInputPanel;
        panel.CancelInvoke();
        panel.lblText.text = string.Empty;
        panel.gameObject.SetActive(show);
        if (show && !string.IsNullOrEmpty(text))
        {
            panel.pendingText = text;
            if (delaySec > 0f)
            {
                panel.Invoke("ShowText", delaySec);
            }
            else
            {
                panel.ShowText();
            }
        }
    }

    private string pendingText;

    private void ShowText()
    {
        lblText.text = pendingText;
    }
}
