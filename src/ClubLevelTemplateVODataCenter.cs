/// <summary>
/// Holds the ClubLevelTemplateVO rows whose ids are the club battle's openLevel and progress.
/// </summary>
public class ClubLevelTemplateVODataCenter : TemplateVODataCenter<ClubLevelTemplateVO>
{
}
