/// <summary>
/// The war-highest wave being entered: its map and its place in the level.
/// </summary>
public class WarhighestWaveData
{
    public string mapId;
    public int waveIndex;
}
