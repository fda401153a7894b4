/// <summary>
/// A club member's hero that helps hold the club's castle: the member's key and name, and the hero.
/// </summary>
public class ClubHeroHelpInfo
{
    public long rolekey;
    public string roleName;
    public HeroData heroDetailed;

    public ClubHeroHelpInfo(MsgReader reader)
    {
        rolekey = reader.readLong();
        roleName = reader.readUTF();
        heroDetailed = new HeroData(reader);
    }
}
