/// <summary>
/// The game's sounds by SoundTemplateVO id (nothing is heard): the last sound and the background kept.
/// </summary>
public static class AudioMgr
{
    public static int lastSound;
    public static int backGround;

    public static void PlaySound(int soundID)
    {
        if (soundID > 0)
        {
            lastSound = soundID;
        }
    }

    public static void PlayBackGround(int soundID)
    {
        backGround = soundID;
    }

    public static void OnlyLoadSoundFile(string soundName)
    {
    }
}
