using System.Collections.Generic;

/// <summary>
/// Functions the server has switched off (GM switches), whatever the role has opened.
/// </summary>
public static class FunctionOpenMgr
{
    public static HashSet<int> offFunctions = new HashSet<int>();

    public static bool CheckFunctionOffByGM(int functionId)
    {
        return offFunctions.Contains(functionId);
    }
}
