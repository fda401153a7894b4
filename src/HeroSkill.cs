/// <summary>
/// A skill a hero has unlocked, as the server sends it with the hero's battle figures.
/// </summary>
public class HeroSkill
{
    public int skillId;
}
