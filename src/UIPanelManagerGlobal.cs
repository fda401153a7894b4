using UnityEngine;

/// <summary>
/// Panels above every screen (notices, the guest notice, the reconnect prompt), the input blocker and the
/// waiting spinner.
/// </summary>
public class UIPanelManagerGlobal : UIPanelManager<UIPanelManagerGlobal>
{
    public ForceInputPanel forceInputPanel;
    public GameObject flowerPanel;
}
