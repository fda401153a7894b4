using UnityEngine;

/// <summary>
/// The start-up screen: the current step's text, the progress bar in percent, and the download count while
/// resources download. UpdateLoadingPercent moves the bar one point per call inside a step's range.
/// </summary>
public class UILoadingPanel : UIPanelCtrlBase
{
    private static UILoadingPanel instance;

    public UILabel lblText;
    public UILabel lblPercent;
    public UILabel lblDownload;

    private int percent;

    void Awake()
    {
        instance = this;
    }

    public static void Show(bool showDownload)
    {
        instance.gameObject.SetActive(true);
        instance.lblDownload.gameObject.SetActive(showDownload);
        SetLoadingPercent(0);
    }

    public static void SetText(string text)
    {
        instance.lblText.text = text;
    }

    public static void ShowDownload(int cur, int total)
    {
        instance.lblDownload.gameObject.SetActive(true);
        instance.lblDownload.text = cur + "/" + total;
    }

    public static void HideDownload()
    {
        instance.lblDownload.gameObject.SetActive(false);
    }

    public static void UpdateLoadingPercent(int from, int to)
    {
        int next = Mathf.Clamp(instance.percent + 1, from, to);
        if (instance.percent < from || next > instance.percent)
        {
            SetLoadingPercent(next);
        }
    }

    public static void SetLoadingPercent(int value)
    {
        instance.percent = value;
        instance.lblPercent.text = value + "%";
    }

    public static void Hide()
    {
        instance.gameObject.SetActive(false);
    }
}
