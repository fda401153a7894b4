/*
 * Lineup editor for the competition, built on ArenaLineUpPanel. It holds two slot arrays of hero
 * keys: orgUpHeroArray is the saved formation and tempUpHeroArray is the one being edited. Slot 0
 * is unused and 0 means an empty slot. _OnOpen loads both arrays from ArenaDataCenter.
 * IsFormationChanged compares them to set beChanged and the save buttons, and SaveFormation packs
 * the edited heroes and makes both arrays equal again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionLineUpPanel : ArenaLineUpPanel
{
	public GameObject enabledSaveBtn;
	public GameObject disabledSaveBtn;
	
    protected override void _OnOpen(params object[] obj) {
        // Every slot is unlocked, so no saved hero sits in a locked one.
        maxHeroCount = MAX_HERO_COUNT;
		
        // 根据可上的最大英雄数显示出来
        for (int i = 0; i < arenaUpHeroItemList.Count; i++) {
            arenaUpHeroItemList[i].Init(i + 1, (i + 1) > maxHeroCount, draggedPortrait);
        }

        // Both arrays are cleared first, so slots missing from the stored formation start empty
        // and do not keep keys from an earlier open.
        for (int i = 0; i < orgUpHeroArray.Length; i++) {
            orgUpHeroArray[i] = tempUpHeroArray[i] = 0;
        }

        List<ArenaEmbattleInfo> heroList = ArenaDataCenter.GetMyFormation();

        // 填充已上阵英雄
        foreach (var heroInfo in heroList) {
            // Positions are 1-based. An index of 0, a negative index, or one past the array is
            // logged and dropped.
            if (heroInfo.index <= 0 || heroInfo.index >= orgUpHeroArray.Length) {
                Debug.LogError("Invalide positon: " + heroInfo.index);
                continue;
            }
            // Both arrays get the same key, so a freshly opened formation compares as unchanged.
            orgUpHeroArray[heroInfo.index] = tempUpHeroArray[heroInfo.index] = heroInfo.heroKey;
        }

        // 排序
        sortedHeroList.Clear();
        sortedHeroList.AddRange(HeroDataCenter.GetHeroData());
        sortedHeroList.Sort(HeroDataCenter.SortHeroByPower);

        // 合并所有数据显示出来
        RefreshUpHeroList();
        RefreshHeroList();
    }
    protected override void _OnClose() {        
    }
	
    // 保存阵型
    public override void SaveFormation()
    {
        if (!beChanged)
        {
            // 阵型没有发生变化，不需要保存
            return;
        }
        if (upHeroCount <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"));
            return;
        }
		
        // Edited heroes are packed into consecutive slots from 1 in slot order. For example, temp
        // keys [_,0,5,0,9] become org [_,5,9,0,0].
        int index = 1;
        List<ArenaEmbattleInfo> list = new List<ArenaEmbattleInfo>();
        for (int i = 1; i < tempUpHeroArray.Length; i++)
        {
            // index never runs ahead of i, so each write to orgUpHeroArray[index] lands on a slot
            // already cleared in this pass.
            orgUpHeroArray[i] = 0;
            if (tempUpHeroArray[i] > 0)
            {
                ArenaEmbattleInfo info = new ArenaEmbattleInfo();
                info.heroKey = tempUpHeroArray[i];
                info.index = index;
                list.Add(info);
                orgUpHeroArray[index++] = tempUpHeroArray[i];
            }
        }

        hasDidSave = true;
        beChanged = false;
        // Copying the packed result back into tempUpHeroArray makes the two arrays match, so the
        // next change check finds no change.
        orgUpHeroArray.CopyTo(tempUpHeroArray, 0);
		
        RefreshUpHeroList();
    }
    protected override void IsFormationChanged()
    {
        beChanged = false;
        // The check compares slot by slot from 1. It also toggles the two save buttons, and
        // beChanged decides whether SaveFormation does anything.
        for (int i = 1; i < tempUpHeroArray.Length; i++)
        {
            if (tempUpHeroArray[i] != orgUpHeroArray[i])
            {
                beChanged = true;
                break;
            }
        }
        enabledSaveBtn.SetActive(beChanged);
        disabledSaveBtn.SetActive(!beChanged);
    }
}
