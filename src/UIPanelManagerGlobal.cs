using UnityEngine;

/// <summary>
/// Panels above every screen (notices, the guest notice, the reconnect prompt), the input blocker and the
/// waiting spinner.
/// </summary>
public class UIPanelManagerGlobal : UIPanelManagerBase
{
    private static UIPanelManagerGlobal instance;

    public ForceInputPanel forceInputPanel;
    public GameObject flowerPanel;

    public static UIPanelManagerGlobal GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }
}
