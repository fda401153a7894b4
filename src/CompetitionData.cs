using System.Collections.Generic;

/// <summary>
/// The competition: its stage (0 sign-up, 1 preliminaries, 2 top eight, 3 ended), whether the player has
/// signed up (1) and the top eight in bracket order.
/// </summary>
public class CompetitionData
{
    public const int TOP_COUNT = 8;

    public int curStatus;
    public int hasSignUp;
    public List<RoleInfo> top8Players = new List<RoleInfo>();
}
