/*
 * Editor for the club battle PvP defense lineup, up to eight heroes taken from the castle hero
 * list. heroInList is the working lineup and heroInListBackup is the list the data center returned
 * on open. Up, down, auto-fill and remove-all all edit heroInList and then call RefreshList.
 * RefreshList rebuilds the free-hero grid and the eight slots, then recomputes isChanged. Saving
 * sends heroInList to the server, and the static SaveHeroInSucess stores it in
 * ClubBattleDataCenter when the reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIClubFbPvpLineUpPanel : UIPanelCtrlBase
{
    public const int MAX_HERO_IN_COUNT = 8;
    /// <summary>
    /// Set on open and cleared on close.
    /// </summary>
    public static UIClubFbPvpLineUpPanel instance;
    /// <summary>
    /// Static so that the static SaveHeroInSucess can save it. It outlives the panel and is
    /// refilled on each open.
    /// </summary>
    private static List<HeroXYInfo> heroInList = new List<HeroXYInfo>(); 
    public ClubFbHeroItem[] heroInCtrlArray;
    public UISuperGrid heroListGrid;
    public GameObject heroListItemPrefab;
    private List<ClubHeroHelpInfo> freeHeroList = new List<ClubHeroHelpInfo>();
    private List<HeroXYInfo> heroInListBackup;
    public UILabel totalCount;

    private bool isChanged;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

        heroInListBackup = ClubBattleDataCenter.GetPvpHerosInList();
        heroInList.Clear();
        heroInList.AddRange(heroInListBackup);

        RefreshList();
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    public void RefreshHeroInList()
    {
        // heroInCtrlArray needs eight entries. Slots past the lineup count are cleared and get no
        // click callback.
        for(int i = 0; i < MAX_HERO_IN_COUNT; i++)
        {
            if(i < heroInList.Count)
            {
                heroInCtrlArray[i].SetHeroHelpInfo(ClubBattleDataCenter.GetHeroInfo(heroInList[i].key));
                heroInCtrlArray[i].SetCallback(this.gameObject, "OnHeroInItemClicked");
            }
            else
            {
                heroInCtrlArray[i].SetHeroHelpInfo(null);
                heroInCtrlArray[i].SetCallback(null, null);
            }
        }
        // Shows free slots over the maximum. With 3 heroes placed this reads "5/8".
        totalCount.text = string.Format("{0}/{1}", MAX_HERO_IN_COUNT-heroInList.Count, MAX_HERO_IN_COUNT);
    }

    /// <summary>
    /// The lineup counts as changed when its length differs, or when any key differs at the same
    /// index. coordId is not compared.
    /// </summary>
    private void IsFormationChanged()
    {
        isChanged = false;
        if (heroInList.Count != heroInListBackup.Count)
        {
            isChanged = true;
            return;
        }
        for (int i = 0; i < heroInList.Count; i++)
        {
            if (heroInList[i].key != heroInListBackup[i].key)
            {
                isChanged = true;
                break;
            }
        }
    }

    public void RefreshFreeHeroList()
    {
        // Free heroes are the castle heroes whose rolekey is not in the lineup. Only the first
        // eight lineup entries are checked.
        List<ClubHeroHelpInfo> castleHeroList = ClubBattleDataCenter.GetCastleHeroList(-1);
        freeHeroList.Clear();
        foreach( ClubHeroHelpInfo hero in castleHeroList )
        {
            bool isInList = false;
            for( int i = 0; i < MAX_HERO_IN_COUNT && i < heroInList.Count; i++ )
            {
                if( heroInList[i].key == hero.rolekey )
                {
                    isInList = true;
                    break;
                }
            }
            if( isInList == false )
            {
                freeHeroList.Add( hero );
            }
        }
        heroListGrid.SetInfoList<ClubHeroHelpInfo>(freeHeroList, heroListItemPrefab);
        heroListGrid.SetCallBackFunction(this.gameObject, "OnHeroFreeItemClicked");
    }

    /// <summary>
    /// The order matters: isChanged is computed after both grids are rebuilt, from the current
    /// heroInList.
    /// </summary>
    public void RefreshList()
    {
        RefreshFreeHeroList();
        RefreshHeroInList();

        IsFormationChanged();
    }

    /// <summary>
    /// Only sends the request, and returns true once it is sent. The local data is updated in
    /// SaveHeroInSucess.
    /// </summary>
    public bool SaveFormation()
    {
        if (heroInList.Count > 0)
        {
            ClubBattleCGMessage.CG_Club_Battle_Pvp_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, heroInList);
            return true;
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"));
            return false;
        }
    }

    /// <summary>
    /// Fills the empty slots with the castle heroes not yet placed, in castle list order; placed
    /// heroes keep their slots. coordId is 1-based.
    /// </summary>
    public void AutoUpHero()
    {
        // 英雄空位自动填充
        List<ClubHeroHelpInfo> castleHeroList = ClubBattleDataCenter.GetCastleHeroList(-1);
        if( castleHeroList == null )
        {
            return;
        }
        // Stops when the lineup is full or the castle list runs out. With 6 placed and castle list
        // [a placed, b, c, d], it adds b as coordId 7 and c as 8, then stops.
        for( int i = 0; heroInList.Count < MAX_HERO_IN_COUNT && i < castleHeroList.Count; i++ )
        {
            if( heroInList.Exists(placed => placed.key == castleHeroList[i].rolekey) )
            {
                continue;
            }
            else
            {
                HeroXYInfo xy = new HeroXYInfo();
                xy.key = castleHeroList[i].rolekey;
                xy.coordId = heroInList.Count + 1;
                heroInList.Add(xy);
            }
        }
        RefreshList();
    }

    public void UpHero(long roleKey)
    {
        // Adding past eight is logged and ignored.
        if (heroInList.Count >= MAX_HERO_IN_COUNT)
        {
            Debug.LogError("上阵英雄数量已经达到上限=" + MAX_HERO_IN_COUNT);
            return;
        }
        HeroXYInfo xy = new HeroXYInfo();
        xy.key = roleKey;
        // coordId is 1-based and follows the slot; DownHero keeps the positions 1 to count, so the
        // third hero gets 3.
        xy.coordId = heroInList.Count + 1;
        heroInList.Add(xy);
        RefreshList();
    }

    public void DownHero(long roleKey)
    {
        // Only the first matching entry is removed. The break is needed because changing the list
        // inside foreach would throw on the next step. If nothing matches, the list is only
        // renumbered.
        foreach( HeroXYInfo xy in heroInList )
        {
            if( xy.key == roleKey )
            {
                heroInList.Remove(xy);
                break;
            }
        }
        // The heroes behind it move up a slot, as new entries so that the backup keeps its positions.
        for (int i = 0; i < heroInList.Count; i++)
        {
            HeroXYInfo moved = new HeroXYInfo();
            moved.key = heroInList[i].key;
            moved.coordId = i + 1;
            heroInList[i] = moved;
        }
        RefreshList();
    }

    //type 1:进攻、2:防守
    public static void SaveHeroInSucess(int type)
    {
        // Any other type is logged and nothing is saved.
        if( type != 2 )
        {
            Debug.LogError("SaveHeroInSucess Error: type(" + type + ") != 2");
            return;
        }
        
        // Saves heroInList as it is when the reply arrives, which can differ from what was sent.
        ClubBattleDataCenter.SavePvpHerosInList(heroInList);
        UIPopTipsManager.PopText(StormLocalization.Get("Id_General_SaveSucceed"));
    }

    // 关闭按钮
    public void OnCloseBtnClicked()
    {
        // An empty lineup blocks closing. Otherwise the panel sends the lineup only if it changed,
        // then closes without waiting for the reply.
        if (heroInList.Count == 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"));
            return;
        }
        // 需要保存
        if (isChanged)
        {
            ClubBattleCGMessage.CG_Club_Battle_Pvp_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, heroInList);
        }
        CloseClick();
    }

    public void OnHeroFreeItemClicked(UISuperGridItemCtrl ctrlbase)
    {
        ClubFbHeroItem ctrl = ctrlbase as ClubFbHeroItem;
        
        UpHero(ctrl.clubHeroHelpInfo.rolekey);
    }
    public void OnHeroInItemClicked(ClubFbHeroItem ctrl)
    {
        DownHero(ctrl.clubHeroHelpInfo.rolekey);
    }
    // 自动上阵按钮
    public void OnAutomaticSelectBtnClicked()
    {
        AutoUpHero();
    }
    // 一键下阵
    public void OnRemoveAllBtnClicked()
    {
        // The change flag then reflects the emptied lineup, but closing still refuses it.
        heroInList.Clear();
        RefreshList();
    }
}
