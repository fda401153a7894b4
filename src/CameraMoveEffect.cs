/// <summary>
/// Shakes the battle camera when a skill lands (nothing is drawn).
/// </summary>
public static class CameraMoveEffect
{
    public static void ShakeCamera(SkillPVEControlTemplateVO ctrl)
    {
    }
}
