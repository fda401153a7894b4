/*
 * Keeps two copies of the formation by slot: orgUpHeroArray, as last saved, and tempUpHeroArray,
 * as edited. _OnOpen loads both from ArenaDataCenter. Each click edits only the edited copy and
 * then redraws both the slots and the free-hero grid. RefreshUpHeroList also recounts the heroes
 * and sets beChanged by comparing the two copies. SaveFormation writes the edited copy back and
 * makes it the new saved copy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena line-up: the formation's slots (index 1 up; those above maxHeroCount are locked) and the role's
/// heroes, strongest first. A click on a hero puts it in the first free slot, a click on a slot takes its hero
/// off; saving keeps the formation in ArenaDataCenter. Line-ups of other modes derive from it.
/// </summary>
public class ArenaLineUpPanel : UIPanelCtrlBase
{
    public const int MAX_HERO_COUNT = 8;

    public int maxHeroCount;
    public List<ArenaUpHeroItem> arenaUpHeroItemList;
    public GameObject draggedPortrait;
    public UISuperGrid heroListGrid;
    public GameObject heroListItemPrefab;

    /// <summary>
    /// Indexed by slot number, 1 to MAX_HERO_COUNT. Index 0 stays unused, and 0 in a slot means
    /// empty. A saved index above 8 would throw in _OnOpen.
    /// </summary>
    protected long[] orgUpHeroArray = new long[MAX_HERO_COUNT + 1];
    protected long[] tempUpHeroArray = new long[MAX_HERO_COUNT + 1];
    protected List<HeroData> sortedHeroList = new List<HeroData>();
    protected bool beChanged;
    protected int upHeroCount;
    protected bool hasDidSave;

    protected override void _OnOpen(params object[] obj)
    {
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            arenaUpHeroItemList[i].Init(i + 1, (i + 1) > maxHeroCount, draggedPortrait);
        }
        // Both arrays are cleared and then loaded alike, so beChanged starts false after the first
        // refresh.
        for (int i = 0; i < orgUpHeroArray.Length; i++)
        {
            orgUpHeroArray[i] = tempUpHeroArray[i] = 0;
        }
        foreach (ArenaEmbattleInfo heroInfo in ArenaDataCenter.GetMyFormation())
        {
            orgUpHeroArray[heroInfo.index] = tempUpHeroArray[heroInfo.index] = heroInfo.heroKey;
        }
        sortedHeroList.Clear();
        sortedHeroList.AddRange(HeroDataCenter.GetHeroData());
        sortedHeroList.Sort(HeroDataCenter.SortHeroByPower);
        RefreshUpHeroList();
        RefreshHeroList();
    }

    /// <summary>
    /// Shows the formation's heroes in their slots and counts them.
    /// </summary>
    protected void RefreshUpHeroList()
    {
        upHeroCount = 0;
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            long key = tempUpHeroArray[i + 1];
            // A key with no matching owned hero shows an empty slot but is still counted in
            // upHeroCount.
            arenaUpHeroItemList[i].SetHero(key > 0 ? sortedHeroList.Find(hero => hero.key == key) : null);
            arenaUpHeroItemList[i].handleObject = gameObject;
            arenaUpHeroItemList[i].clickFunctionName = "OnUpHeroItemClicked";
            if (key > 0)
            {
                upHeroCount++;
            }
        }
        IsFormationChanged();
    }

    /// <summary>
    /// Lists the heroes that are not in the formation.
    /// </summary>
    protected void RefreshHeroList()
    {
        // A hero is listed only if its key is in no slot of the edited copy.
        List<HeroData> freeList = sortedHeroList.FindAll(hero => System.Array.IndexOf(tempUpHeroArray, hero.key) < 0);
        heroListGrid.SetInfoList(freeList, heroListItemPrefab);
        heroListGrid.SetCallBackFunction(gameObject, "OnHeroItemClicked");
    }

    public void OnHeroItemClicked(UISuperGridItemCtrl item)
    {
        // Fills the lowest empty slot up to maxHeroCount, capped at 8. For example, with
        // maxHeroCount 3 and slots 1 and 2 taken, the hero goes to slot 3. With every allowed slot
        // taken, the click does nothing.
        for (int i = 1; i <= maxHeroCount && i < tempUpHeroArray.Length; i++)
        {
            if (tempUpHeroArray[i] == 0)
            {
                tempUpHeroArray[i] = ((ArenaUpHeroItem)item).hero.key;
                RefreshUpHeroList();
                RefreshHeroList();
                return;
            }
        }
    }

    public void OnUpHeroItemClicked(UISuperGridItemCtrl item)
    {
        int slot = ((ArenaUpHeroItem)item).slot;
        // A click on an empty slot changes nothing and redraws nothing.
        if (tempUpHeroArray[slot] > 0)
        {
            tempUpHeroArray[slot] = 0;
            RefreshUpHeroList();
            RefreshHeroList();
        }
    }

    public virtual void SaveFormation()
    {
        if (!beChanged)
        {
            return;
        }
        // Relies on upHeroCount and beChanged from the last RefreshUpHeroList.
        if (upHeroCount <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"));
            return;
        }
        List<ArenaEmbattleInfo> list = new List<ArenaEmbattleInfo>();
        // Entries go in slot order, with their slot numbers kept.
        for (int i = 1; i < tempUpHeroArray.Length; i++)
        {
            if (tempUpHeroArray[i] > 0)
            {
                ArenaEmbattleInfo info = new ArenaEmbattleInfo();
                info.index = i;
                info.heroKey = tempUpHeroArray[i];
                list.Add(info);
            }
        }
        ArenaDataCenter.SetMyFormation(list);
        // After this copy the two arrays match, so the refresh below clears beChanged.
        tempUpHeroArray.CopyTo(orgUpHeroArray, 0);
        hasDidSave = true;
        RefreshUpHeroList();
    }

    protected virtual void IsFormationChanged()
    {
        beChanged = false;
        // Slot 0 is skipped because it never holds a hero.
        for (int i = 1; i < tempUpHeroArray.Length; i++)
        {
            if (tempUpHeroArray[i] != orgUpHeroArray[i])
            {
                beChanged = true;
                break;
            }
        }
    }
}
