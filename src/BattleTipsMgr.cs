/*
 * Each public Show method hands its label, world position and value to one private Show, which
 * writes them as a single TDDebug attack line at Info level; the static instance gives other code
 * the live component.
 */
using UnityEngine;

/// <summary>
/// The numbers that float up in the battle (on the "BattleTipsSlider" panel): here each is written to the log.
/// </summary>
public class BattleTipsMgr : MonoBehaviour
{
    /// <summary>
    /// Awake sets it and OnDestroy clears it, so it can be null.
    /// </summary>
    public static BattleTipsMgr instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    private void Show(string kind, Vector3 pos, int value)
    {
        TDDebug.LogAttack(kind + " " + value + " at " + pos, DebugLevel.Info);
    }

    /// <summary>
    /// A dodge has no amount, so its line shows 0.
    /// </summary>
    public void ShowDodge(Vector3 pos) { Show("dodge", pos, 0); }
    public void ShowDamage(Vector3 pos, int value) { Show("damage", pos, value); }
    public void ShowDamageSkill(Vector3 pos, int value) { Show("skill damage", pos, value); }
    public void ShowCrit(Vector3 pos, int value) { Show("crit", pos, value); }
    public void ShowCritSkill(Vector3 pos, int value) { Show("skill crit", pos, value); }
    public void ShowParry(Vector3 pos, int value) { Show("parry", pos, value); }
    public void ShowParrySkill(Vector3 pos, int value, bool hero) { Show("skill parry", pos, value); }
    public void ShowCure(Vector3 pos, int value) { Show("cure", pos, value); }

    public void HideNumTipObjects()
    {
    }
}
