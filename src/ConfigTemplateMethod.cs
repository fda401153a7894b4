using System.Collections.Generic;

/// <summary>
/// Reads the monsters of a wave from its table text, "monsterID,pathID,count,beginMs,intervalMs" for each
/// sub-wave, separated by '|'. The sub-waves of the wave last read are kept, so every caller sees the same ones.
/// </summary>
public static class ConfigTemplateMethod
{
    private static BattleNormalSetVO wave;
    private static WaveMonster[] waveMonsters = new WaveMonster[0];
    private static List<int> monsterIDs = new List<int>();

    public static void InitWaveMonsters(BattleNormalSetVO vo)
    {
        wave = vo;
        List<WaveMonster> list = new List<WaveMonster>();
        monsterIDs = new List<int>();
        if (!string.IsNullOrEmpty(vo.monster))
        {
            foreach (string part in vo.monster.Split('|'))
            {
                string[] values = part.Split(',');
                WaveMonster wm = new WaveMonster();
                wm.monsterID = int.Parse(values[0]);
                wm.pathID = int.Parse(values[1]);
                wm.monsterNum = int.Parse(values[2]);
                wm.beginTime = int.Parse(values[3]);
                wm.generateInterval = int.Parse(values[4]);
                wm.totalDuration = wm.beginTime + (wm.monsterNum - 1) * wm.generateInterval;
                list.Add(wm);
                if (!monsterIDs.Contains(wm.monsterID))
                {
                    monsterIDs.Add(wm.monsterID);
                }
            }
        }
        waveMonsters = list.ToArray();
    }

    public static WaveMonster[] GetMonsterConfig(BattleNormalSetVO vo)
    {
        if (vo != wave)
        {
            InitWaveMonsters(vo);
        }
        return waveMonsters;
    }

    public static List<int> GetMonsterIDs()
    {
        return monsterIDs;
    }
}
