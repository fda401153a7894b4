using UnityEngine;

/// <summary>
/// Base of every panel script. A panel manager opens it by name: the manager shows the object, then calls
/// _OnOpen with the arguments; closing hides it and calls _OnClose. _OnPause and _OnResume run when another panel
/// of the same manager covers it and when that panel closes again.
/// </summary>
public class UIPanelCtrlBase : MonoBehaviour
{
    [HideInInspector]
    public string panelName;
    [HideInInspector]
    public UIPanelManagerBase panelManager;
    [HideInInspector]
    public bool isOpen;

    protected virtual void _OnOpen(params object[] obj)
    {
    }

    protected virtual void _OnClose()
    {
    }

    protected virtual void _OnPause()
    {
    }

    protected virtual void _OnResume()
    {
    }

    public void Open(params object[] obj)
    {
        isOpen = true;
        gameObject.SetActive(true);
        _OnOpen(obj);
    }

    public void Close()
    {
        isOpen = false;
        gameObject.SetActive(false);
        _OnClose();
    }

    public void Pause()
    {
        _OnPause();
    }

    public void Resume()
    {
        _OnResume();
    }

    /// <summary>
    /// Closes this panel through the manager that opened it.
    /// </summary>
    public void CloseClick()
    {
        if (panelManager != null)
        {
            panelManager.ClosePanel(panelName);
        }
        else
        {
            Close();
        }
    }
}
