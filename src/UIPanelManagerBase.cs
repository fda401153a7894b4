using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens panels by name from the prefabs in Resources/UIPanel, as children of this object, and keeps them for
/// the next opening. Open panels form a stack: a new one pauses the one below, closing resumes it. A manager that
/// shows one panel at a time closes the others first.
/// </summary>
public class UIPanelManagerBase : MonoBehaviour
{
    public const string PANEL_PATH = "UIPanel/";

    public Dictionary<string, UIPanelCtrlBase> panelMap = new Dictionary<string, UIPanelCtrlBase>();
    protected List<UIPanelCtrlBase> openStack = new List<UIPanelCtrlBase>();
    protected bool onePanelAtATime;

    private UIPanelCtrlBase LoadPanel(string panelName)
    {
        UIPanelCtrlBase panel;
        if (panelMap.TryGetValue(panelName, out panel) && panel != null)
        {
            return panel;
        }
        GameObject prefab = Resources.Load(PANEL_PATH + panelName) as GameObject;
        if (prefab == null)
        {
            Debug.Log("panel " + panelName + " is not part of this client; nothing opens");
            return null;
        }
        GameObject go = Instantiate(prefab);
        go.name = panelName;
        go.SetActive(false);
        go.transform.SetParent(transform, false);
        panel = go.GetComponent<UIPanelCtrlBase>();
        panel.panelName = panelName;
        panel.panelManager = this;
        panelMap[panelName] = panel;
        return panel;
    }

    public UIPanelCtrlBase OpenPanel(string panelName, params object[] args)
    {
        UIPanelCtrlBase panel = LoadPanel(panelName);
        if (panel == null)
        {
            return null;
        }
        if (onePanelAtATime)
        {
            foreach (UIPanelCtrlBase other in openStack.ToArray())
            {
                if (other != panel)
                {
                    ClosePanel(other.panelName);
                }
            }
        }
        else if (openStack.Count > 0 && openStack[openStack.Count - 1] != panel)
        {
            openStack[openStack.Count - 1].Pause();
        }
        openStack.Remove(panel);
        openStack.Add(panel);
        TDDebug.LogUI("open " + panelName);
        panel.Open(args);
        return panel;
    }

    public void ClosePanel(string panelName)
    {
        UIPanelCtrlBase panel;
        if (!panelMap.TryGetValue(panelName, out panel) || panel == null || !panel.isOpen)
        {
            return;
        }
        bool wasTop = openStack.Count > 0 && openStack[openStack.Count - 1] == panel;
        openStack.Remove(panel);
        TDDebug.LogUI("close " + panelName);
        panel.Close();
        if (wasTop && openStack.Count > 0 && openStack[openStack.Count - 1].isOpen)
        {
            openStack[openStack.Count - 1].Resume();
        }
    }

    /// <summary>
    /// Closes a panel; with destroy it is also unloaded.
    /// </summary>
    public void ClosePanel(string panelName, bool destroy)
    {
        ClosePanel(panelName);
        if (destroy)
        {
            UnloadPanel(panelName);
        }
    }

    private void UnloadPanel(string panelName)
    {
        UIPanelCtrlBase panel;
        if (panelMap.TryGetValue(panelName, out panel))
        {
            panelMap.Remove(panelName);
            if (panel != null)
            {
                Destroy(panel.gameObject);
            }
        }
    }

    /// <summary>
    /// The panel's script, loading the panel hidden when it is not loaded yet; with show it is also opened.
    /// </summary>
    public UIPanelCtrlBase GetPanel(string panelName, bool show)
    {
        return show ? OpenPanel(panelName) : LoadPanel(panelName);
    }

    /// <summary>
    /// The panel's script if the panel is loaded, else null.
    /// </summary>
    public UIPanelCtrlBase TryGetPanel(string panelName)
    {
        UIPanelCtrlBase panel;
        return panelMap.TryGetValue(panelName, out panel) ? panel : null;
    }

    public T GetPanelCtrl<T>(string panelName) where T : UIPanelCtrlBase
    {
        return TryGetPanel(panelName) as T;
    }

    /// <summary>
    /// Closes every open panel; with destroy they are also unloaded.
    /// </summary>
    public void ClearPanel(bool destroy)
    {
        foreach (UIPanelCtrlBase panel in openStack.ToArray())
        {
            ClosePanel(panel.panelName);
        }
        if (destroy)
        {
            foreach (string panelName in new List<string>(panelMap.Keys))
            {
                UnloadPanel(panelName);
            }
        }
    }

    public void Release()
    {
        ClearPanel(true);
    }
}
