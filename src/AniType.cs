/// <summary>
/// Animation clips, by clip name.
/// </summary>
public enum AniType
{
    /// <summary>
    /// None is the controller's current clip until the first clip is played.
    /// </summary>
    None = 0,
    /// <summary>
    /// Each member's name is played as the clip's name, so renaming one loses its clip.
    /// </summary>
    DaiJi01 = 1,
    XiuXianDaiJi01 = 2,
    ZhanDouDaiJi01 = 3,
    ChuSheng01 = 4,
    PaoBu01 = 5,
    GongJi01 = 6,
    GongJi02 = 7,
    GongJi03 = 8,
    JiNeng01 = 9,
    BeiJi01 = 10,
    SiWang01 = 11,
    SiWang02 = 12,
    ShengLi01 = 13,
    ShiBai01 = 14,
    ShiBaiDaiJi01 = 15,
}
