using System.Collections.Generic;

/// <summary>
/// A PvP battle from the server: for each side (left, then right) the player's head picture, name and battle
/// value, then the heroes with their figures and skills.
/// </summary>
public class GC_PVP_Battle_Msg
{
    public RoleInfo leftInfo;
    public RoleInfo rightInfo;
    public List<HeroAttributeBean> leftHeroes = new List<HeroAttributeBean>();
    public List<HeroAttributeBean> rightHeroes = new List<HeroAttributeBean>();

    public GC_PVP_Battle_Msg(MsgReader reader)
    {
        leftInfo = ReadSide(reader, leftHeroes);
        rightInfo = ReadSide(reader, rightHeroes);
    }

    private static RoleInfo ReadSide(MsgReader reader, List<HeroAttributeBean> heroes)
    {
        RoleInfo info = new RoleInfo();
        info.headpic = reader.readInt();
        info.nickname = reader.readUTF();
        info.battlevalue = reader.readLong();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            heroes.Add(new HeroAttributeBean(reader));
        }
        return info;
    }
}
