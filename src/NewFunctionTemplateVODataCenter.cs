/// <summary>
/// Template store for NewFunctionTemplateVO rows; every member comes from the TemplateVODataCenter
/// base.
/// </summary>
public class NewFunctionTemplateVODataCenter : TemplateVODataCenter<NewFunctionTemplateVO>
{
}
