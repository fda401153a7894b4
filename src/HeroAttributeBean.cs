using System.Collections.Generic;

/// <summary>
/// A hero's battle figures as the server sends them: whose it is (key, the owner's role key), which hero, its
/// stats and its unlocked skills.
/// </summary>
public class HeroAttributeBean
{
    public long key;
    public long heroId;
    public long hp;
    public long attack;
    /// <summary>Milliseconds between attacks.</summary>
    public long attackSpeed;
    public int armor;
    public int magicResistance;
    public int hit;
    public int dodge;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int storm;
    public int realDamage;
    public int realAvoid;
    public List<HeroSkill> heroSkillList = new List<HeroSkill>();

    public HeroAttributeBean(MsgReader reader)
    {
        key = reader.readLong();
        heroId = reader.readLong();
        hp = reader.readLong();
        attack = reader.readLong();
        attackSpeed = reader.readLong();
        armor = reader.readInt();
        magicResistance = reader.readInt();
        hit = reader.readInt();
        dodge = reader.readInt();
        crit = reader.readInt();
        critDamage = reader.readInt();
        tenacity = reader.readInt();
        block = reader.readInt();
        storm = reader.readInt();
        realDamage = reader.readInt();
        realAvoid = reader.readInt();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            heroSkillList.Add(new HeroSkill { skillId = reader.readInt() });
        }
    }
}
