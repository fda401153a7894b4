/// <summary>
/// Hero grades on the scale of HeroTemplateVO.grade: green below blue below purple.
/// </summary>
public enum EmHerogrades
{
    EmHero_green = 1,
    EmHero_blue = 2,
    EmHero_purple = 3,
}
