/// <summary>
/// The game's sounds by SoundTemplateVO id (nothing is heard).
/// </summary>
public static class AudioMgr
{
    public static void PlaySound(int soundID)
    {
    }

    public static void PlayBackGround(int soundID)
    {
    }

    public static void OnlyLoadSoundFile(string soundName)
    {
    }
}
