using UnityEngine;

/// <summary>
/// A hero's portrait: its picture in the frame of its grade.
/// </summary>
public class HeroPortraitCtrl : MonoBehaviour
{
    public UITextureCtrl icon;
    public UISprite frame;

    public void SetPortrait(HeroTemplateVO heroTmpl, int stratum, int lv)
    {
        icon.SetTexture(heroTmpl.littleOriginal);
        frame.spriteName = MUtils.GetCardQualityBgName(heroTmpl.grade, heroTmpl.reincarnation == 1);
    }
}
