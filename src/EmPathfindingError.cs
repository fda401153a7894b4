/// <summary>
/// The result of a path search.
/// </summary>
public enum EmPathfindingError
{
    Succeed = 0,
    NoPath = 1,
}
