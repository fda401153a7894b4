/// <summary>
/// Whether the heroes for the level's towers are loaded: once per battle, or again when forced.
/// </summary>
public static class LevelTowerHero
{
    private static bool inited;

    public static bool Init(bool force)
    {
        if (inited && !force)
        {
            return false;
        }
        inited = true;
        return true;
    }

    public static void Release()
    {
        inited = false;
    }
}
