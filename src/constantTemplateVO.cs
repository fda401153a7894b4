using System;

/// <summary>
/// The constant table (one row, id 1): numbers the game tunes without a new client.
/// </summary>
[Serializable]
public class constantTemplateVO
{
    public int id;
    public int hornloginrequesttime;
    public int hornrequesttime;
    public int sendmsgtimeGap;
    public int notificationavoidbegintime;
    public int notificationavoidendtime;
    /// <summary>Battle: how fast actors turn (degrees a second), the attack cone (degrees), the caps of dodge, parry
    /// and crit and the scale of a roll (ten-thousandths).</summary>
    public int angularVelocity;
    public int angle;
    public int dodge;
    public int parryChance;
    public int critChance;
    public int chance;
    /// <summary>Recruit: the sample hero of each grade (green, blue, two purples) and the goal hero's dialogue.</summary>
    public int greenHeroID;
    public int blueHeroID;
    public int purpleHeroID1;
    public int purpleHeroID2;
    public int goalHeroDialogue;
    public int firstRecharge;
}
