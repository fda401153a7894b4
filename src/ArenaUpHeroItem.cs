using UnityEngine;

/// <summary>
/// A hero in a line-up: a slot of the formation (locked above the number of heroes allowed) or a hero of the
/// list to choose from. It shows the hero's icon and level; a click sends its method, with the item, to its
/// target.
/// </summary>
public class ArenaUpHeroItem : UISuperGridItemCtrl
{
    [HideInInspector]
    public int slot;
    [HideInInspector]
    public HeroData hero;
    public UIImageCtrl heroIcon;
    public UILabel lvLabel;
    public GameObject lockMark;

    /// <summary>
    /// A slot of the formation. The portrait is the one a drag would move; heroes are placed here by clicks.
    /// </summary>
    public void Init(int slot, bool locked, GameObject draggedPortrait)
    {
        this.slot = slot;
        lockMark.SetActive(locked);
        SetHero(null);
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        SetHero(data.mDataBase as HeroData);
    }

    public void SetHero(HeroData hero)
    {
        this.hero = hero;
        heroIcon.gameObject.SetActive(hero != null);
        lvLabel.gameObject.SetActive(hero != null);
        if (hero != null)
        {
            heroIcon.SetImage(hero.heroTmpl.littleOriginal);
            lvLabel.text = "Lv." + hero.lv;
        }
    }
}
