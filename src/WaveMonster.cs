/// <summary>
/// A sub-wave: monsterNum monsters of one kind on one path, the first after beginTime and then one every
/// generateInterval (milliseconds); totalDuration is when the last one comes.
/// </summary>
public class WaveMonster
{
    public int monsterID;
    public int pathID;
    public int monsterNum;
    public int beginTime;
    public int generateInterval;
    public int totalDuration;
    public bool spawned;
}
