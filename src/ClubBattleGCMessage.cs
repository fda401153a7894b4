/// <summary>
/// Reply handlers of the ClubBattle group: entering the battle, a saved line-up (its type: 1 attack, 2 defence)
/// and the club battle ranking.
/// </summary>
public class ClubBattleGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Club_Enter_Battle, reader => ClubBattleDataCenter.SetEnterBattleInfo(reader));
        Register(NetMessageType.GC_Club_Battle_HeroIn, reader => UIClubFbPvpLineUpPanel.SaveHeroInSucess(reader.readInt()));
        Register(NetMessageType.GC_Club_Battle_Rank, reader => DynamicDataCenter.Notify(EmDataType.CLUB_BATTLE_CLUB_RANK, new GC_Club_Battle_Rank_Msg(reader)));
    }
}
