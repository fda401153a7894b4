using UnityEngine;

/// <summary>
/// A tower of the battle (added to each TowerMark): it holds the hero sent to it, shows the empty-tower effect,
/// and a click selects it for the posting panel (a second click lets it go).
/// </summary>
public class TowerCtrl : MonoBehaviour
{
    public const int NO_HERO_EFFECT = 2001;
    public const int SELECT_EFFECT = 2002;

    public static TowerCtrl selectedTower;

    public int towerID;
    public HeroAI myHero;

    private EffectData noHeroEffect;
    private EffectData selectEffect;

    void Awake()
    {
        TowerMark mark = GetComponent<TowerMark>();
        towerID = mark != null ? mark.id : -1;
        InitTower();
    }

    public void InitTower()
    {
        if (selectedTower == this)
        {
            selectedTower = null;
        }
        StopNoHeroSelectEffect();
        if (myHero == null)
        {
            PlayNoHeroEffect();
        }
    }

    public void SendHero(HeroAI hero)
    {
        myHero = hero;
        StopNoHeroEffect();
        TDDebug.LogAI(name + " takes hero " + hero.heroTemp.heroID, DebugLevel.Info);
    }

    public void RemoveHero()
    {
        myHero = null;
        PlayNoHeroEffect();
    }

    public void PlayNoHeroEffect()
    {
        if (noHeroEffect == null)
        {
            noHeroEffect = EffectController.PlayEffectPlace(NO_HERO_EFFECT, transform.position, Quaternion.identity);
        }
    }

    private void StopNoHeroEffect()
    {
        if (noHeroEffect != null)
        {
            noHeroEffect.Stop();
            noHeroEffect = null;
        }
    }

    public void StopNoHeroSelectEffect()
    {
        if (selectEffect != null)
        {
            selectEffect.Stop();
            selectEffect = null;
        }
    }

    /// <summary>
    /// The player touches the tower: before the fight it is selected for posting a hero.
    /// </summary>
    public void OnClick()
    {
        if (LevelManagerBattle.instance == null || !LevelManagerBattle.IsFormation())
        {
            return;
        }
        if (selectedTower == this)
        {
            selectedTower = null;
            StopNoHeroSelectEffect();
            LevelManagerBattle.instance.HideSelectTower(this);
            return;
        }
        if (selectedTower != null)
        {
            selectedTower.StopNoHeroSelectEffect();
        }
        selectedTower = this;
        selectEffect = EffectController.PlayEffectPlace(SELECT_EFFECT, transform.position, Quaternion.identity);
        LevelManagerBattle.instance.OpenSelectTower(transform.position, this);
    }
}
