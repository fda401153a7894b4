using System.Collections.Generic;

/// <summary>
/// Heroes the guide posts by itself (the GM table's rows for the wave): on entering the wave (trigger 1), when a
/// given monster comes (2, param = the monster), or when an enemy comes within param of the end of its path (3).
/// Each goes to the first tower without a hero, once a battle.
/// </summary>
public static class AutoSendHeroToBattle
{
    public static int enemyEndDistCheckPoint = int.MinValue;

    private static List<GMTemplateVO> waiting = new List<GMTemplateVO>();

    public static void Init(int waveID)
    {
        waiting.Clear();
        enemyEndDistCheckPoint = int.MinValue;
        foreach (GMTemplateVO vo in GMTemplateVODataCenter.instance.array)
        {
            if (vo.wave == waveID && vo.heroAutoEnterBattleType > 0)
            {
                waiting.Add(vo);
                if (vo.heroAutoEnterBattleType == 3)
                {
                    enemyEndDistCheckPoint = vo.param;
                }
            }
        }
    }

    public static void TryAutoSendHeroToBattle(int waveID, int trigger, int monsterID)
    {
        foreach (GMTemplateVO vo in waiting.ToArray())
        {
            if (vo.wave != waveID || vo.heroAutoEnterBattleType != trigger || (trigger == 2 && vo.param != monsterID))
            {
                continue;
            }
            foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList)
            {
                if (tower.myHero == null)
                {
                    waiting.Remove(vo);
                    LevelManagerBattle.instance.SendHero(tower, 0, vo.itemID);
                    break;
                }
            }
        }
        if (trigger == 3 && !waiting.Exists(vo => vo.heroAutoEnterBattleType == 3))
        {
            enemyEndDistCheckPoint = int.MinValue;
        }
    }
}
