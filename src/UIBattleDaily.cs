using UnityEngine;

/// <summary>
/// The daily challenge's part of the battle panel: enemies killed and gone, the NPC's and the boss's hit points.
/// </summary>
public class UIBattleDaily : MonoBehaviour
{
    public UILabel lblDaily;

    public void SetEnemykilled(int killed, int died)
    {
        lblDaily.text = string.Format(StormLocalization.Get("daily_killed"), killed, died);
    }

    public void SetNpcHp(float max, float cur)
    {
        lblDaily.text = string.Format(StormLocalization.Get("daily_npc"), (int)cur, (int)max);
    }

    public void SetBossHp(float max, float cur)
    {
        lblDaily.text = string.Format(StormLocalization.Get("daily_boss"), (int)cur, (int)max);
    }
}
