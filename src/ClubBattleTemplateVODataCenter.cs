/// <summary>
/// Gives the ClubBattleTemplateVO rows the generic template store's lookups, adding nothing.
/// </summary>
public class ClubBattleTemplateVODataCenter : TemplateVODataCenter<ClubBattleTemplateVO>
{
}
