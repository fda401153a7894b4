/// <summary>
/// Reply handlers of the ClubBattle group: entering the battle, and a saved line-up (its type: 1 attack,
/// 2 defence).
/// </summary>
public class ClubBattleGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Club_Enter_Battle, reader => ClubBattleDataCenter.SetEnterBattleInfo(reader));
        Register(NetMessageType.GC_Club_Battle_HeroIn, reader => UIClubFbPvpLineUpPanel.SaveHeroInSucess(reader.readInt()));
    }
}
