using System.Collections.Generic;

/// <summary>
/// Requests of the club battle group.
/// </summary>
public static class ClubBattleCGMessage
{
    /// <summary>
    /// Enters the club battle: the server sends the club, the player's castle and its defence.
    /// </summary>
    public static void CG_Club_Enter_Battle()
    {
        new MsgWriter(NetMessageType.CG_Club_Enter_Battle).Send();
    }

    /// <summary>
    /// Saves the defence line-up of a castle: club id, castle id, then each hero's key and position.
    /// </summary>
    public static void CG_Club_Battle_Pvp_HeroIn(long clubId, int castleId, List<HeroXYInfo> heroInList)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Club_Battle_Pvp_HeroIn);
        writer.writeLong(clubId);
        writer.writeInt(castleId);
        writer.writeInt(heroInList.Count);
        foreach (HeroXYInfo xy in heroInList)
        {
            writer.writeLong(xy.key);
            writer.writeInt(xy.coordId);
        }
        writer.Send();
    }

    public static void CG_Club_Battle_Rank(long clubId)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Club_Battle_Rank);
        writer.writeLong(clubId);
        writer.Send();
    }
}
