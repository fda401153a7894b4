/// <summary>
/// The kinds of health bars.
/// </summary>
public enum ESliderType
{
    SliderHeroHp = 0,
    SliderEnemyHp = 1,
    SliderEndPointHp = 2,
}
