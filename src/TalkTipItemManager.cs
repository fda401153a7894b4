using UnityEngine;

/// <summary>
/// The speech tips over the actors (on the "TalkTips" panel).
/// </summary>
public class TalkTipItemManager : MonoBehaviour
{
    private static TalkTipItemManager instance;

    public static TalkTipItemManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    public void DestroyAllTips()
    {
        foreach (Transform tip in transform)
        {
            Destroy(tip.gameObject);
        }
    }
}
