using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The health bars over the actors (on the "BattleTipsSlider" panel; nothing is drawn): the last values shown for
/// each actor.
/// </summary>
public class HpSliderMgr : MonoBehaviour
{
    public static HpSliderMgr instance;

    public Dictionary<GameObject, float> shown = new Dictionary<GameObject, float>();

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void ShowHpSlider(GameObject actor, float cur, float max, float height, ESliderType type)
    {
        shown[actor] = cur;
    }

    public void ShowBossHpSlider(GameObject actor, float cur, float max, float height, string name)
    {
        shown[actor] = cur;
    }

    public void HideBattleHpSlider(GameObject actor)
    {
        shown.Remove(actor);
    }
}
