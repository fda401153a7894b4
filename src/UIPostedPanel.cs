/*
 * Lets the player place heroes on towers during formation and then start the fight. On open it
 * fills two parallel lists, role keys and hero ids, from the data of the current battle kind.
 * Tower events from outside set or clear the one selected tower. Which tower holds which hero is
 * never stored here: TowerOf and PostedCount scan LevelManagerBattle.towerCtrlList each time. That
 * is why every action ends with Refresh, which rebuilds all labels from that live state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Posting heroes before the fight: the heroes the player can send, the selected tower and its hero. A hero
/// clicked goes to the selected tower (leaving the tower it stood on), up to the wave's limit of heroes; Fight
/// starts the battle.
/// </summary>
public class UIPostedPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still points at this panel, so
    /// destroying an older panel after a newer one woke leaves the newer reference in place.
    /// </summary>
    public static UIPostedPanel instance;

    public UILabel lblTower;
    public UILabel lblCount;
    public UILabel[] lblHeroes = new UILabel[0];
    public UIButton btnRemove;
    public UIButton btnFight;

    /// <summary>
    /// Parallel to heroIDs: entry i of both lists is one hero, and i is the index OnHeroClicked
    /// receives and lblHeroes[i] shows.
    /// </summary>
    private List<long> roleKeys = new List<long>();
    private List<int> heroIDs = new List<int>();
    private TowerCtrl tower;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        // Drops the selection of an earlier opening, so the player must pick a tower again.
        tower = null;
        LoadHeroes();
        Refresh();
    }

    /// <summary>
    /// The heroes of the battle: the castle's in a club battle, the entered level's in the war-highest, else the
    /// role's own.
    /// </summary>
    private void LoadHeroes()
    {
        roleKeys.Clear();
        heroIDs.Clear();
        if (Main.IsInClubPveBattle())
        {
            foreach (ClubHeroHelpInfo info in ClubBattleDataCenter.GetCastleHeroList(-1))
            {
                roleKeys.Add(info.rolekey);
                heroIDs.Add(info.heroDetailed.heroId);
            }
        }
        else if (Main.IsInWarHighestPveBattle())
        {
            foreach (HeroAttributeBean bean in WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID))
            {
                roleKeys.Add(bean.key);
                heroIDs.Add((int)bean.heroId);
            }
        }
        else
        {
            foreach (HeroData hero in HeroDataCenter.GetHeroData())
            {
                // Own heroes all belong to the player, so every entry gets the role's own key.
                roleKeys.Add(RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
                heroIDs.Add(hero.heroTmpl.heroID);
            }
        }
    }

    public void OnTowerSelect(TowerCtrl selected)
    {
        tower = selected;
        Refresh();
    }

    public void OnLostFocusEvent(TowerCtrl lost)
    {
        if (tower == lost)
        {
            tower = null;
        }
        Refresh();
    }

    /// <summary>
    /// Sends the index-th hero of the list to the selected tower.
    /// </summary>
    public void OnHeroClicked(int index)
    {
        // Does nothing without a selected tower, for an index past the list, or outside the
        // formation phase.
        if (tower == null || index >= heroIDs.Count || !LevelManagerBattle.IsFormation())
        {
            return;
        }
        TowerCtrl from = TowerOf(heroIDs[index]);
        // Clicking the hero that already stands on the selected tower changes nothing.
        if (from == tower)
        {
            return;
        }
        int limit = LevelManagerBattle.waveData.heroCountLimit;
        // The limit is checked only when the count would grow, that is, a hero on no tower going
        // to an empty tower; moving a posted hero or replacing the tower's hero keeps the count.
        // Example with limit 2 and two towers filled: an unposted hero clicked for an empty third
        // tower gives the notice, for a filled tower it replaces that tower's hero. A limit of 0
        // or less means no limit.
        if (from == null && tower.myHero == null && limit > 0 && PostedCount() >= limit)
        {
            MUtils.ShowNotice(StormLocalization.Get("battle_hero_limit"));
            return;
        }
        // Both towers are cleared before sending, so the hero is not left on its old tower and the
        // selected tower does not keep its former hero.
        LevelManagerBattle.instance.ClearHero(from);
        LevelManagerBattle.instance.ClearHero(tower);
        LevelManagerBattle.instance.SendHero(tower, roleKeys[index], heroIDs[index]);
        Refresh();
    }

    public void OnRemoveClicked()
    {
        LevelManagerBattle.instance.ClearHero(tower);
        Refresh();
    }

    public void Fight()
    {
        if (tower != null)
        {
            LevelManagerBattle.instance.HideSelectTower(tower);
        }
        LevelManagerBattle.instance.StartPrepare();
        CloseClick();
    }

    private TowerCtrl TowerOf(int heroID)
    {
        foreach (TowerCtrl ctrl in LevelManagerBattle.towerCtrlList)
        {
            // Matches by template hero id, so the first tower whose hero has that id is returned,
            // even when two list entries share the id.
            if (ctrl.myHero != null && ctrl.myHero.heroTemp.heroID == heroID)
            {
                return ctrl;
            }
        }
        return null;
    }

    private int PostedCount()
    {
        int count = 0;
        foreach (TowerCtrl ctrl in LevelManagerBattle.towerCtrlList)
        {
            if (ctrl.myHero != null)
            {
                count++;
            }
        }
        return count;
    }

    private void Refresh()
    {
        lblTower.text = tower == null ? StormLocalization.Get("battle_select_tower")
            : tower.name + ": " + (tower.myHero != null ? tower.myHero.actorInfo.name : "-");
        // waveData may be null here, so the limit falls back to 0; the count reads "3/5" with a
        // limit of 5, or just "3" without one.
        int limit = LevelManagerBattle.waveData != null ? LevelManagerBattle.waveData.heroCountLimit : 0;
        lblCount.text = PostedCount() + (limit > 0 ? "/" + limit : string.Empty);
        for (int i = 0; i < lblHeroes.Length; i++)
        {
            // Labels past the hero count are hidden; heroes past the label count get no label.
            lblHeroes[i].gameObject.SetActive(i < heroIDs.Count);
            if (i < heroIDs.Count)
            {
                TowerCtrl on = TowerOf(heroIDs[i]);
                HeroTemplateVO vo = StaticDataCenter.GetHeroTemplate(heroIDs[i]);
                // Reads as the localized name alone, or with " @ Tower1" added while that hero is
                // posted on Tower1.
                lblHeroes[i].text = StormLocalization.Get(vo.nameType) + (on != null ? " @ " + on.name : string.Empty);
            }
        }
        btnRemove.isEnabled = tower != null && tower.myHero != null;
    }
}
