/// <summary>
/// Log severities in rising order, from Detail (0) to Error (3).
/// </summary>
public enum DebugLevel
{
    Detail,
    Info,
    Warning,
    Error,
}
