using System;
using UnityEngine;

/// <summary>
/// The static data: InitDataMap makes the tables read their files (again) when they are next used, and the
/// getters give the rows the game reads most.
/// </summary>
public class StaticDataCenter : MonoBehaviour
{
    public const string PATH = "StaticData/";

    public static bool isInited = false;
    public static event Action onReset;

    public static void InitDataMap()
    {
        if (onReset != null)
        {
            onReset();
        }
        onReset = null;
        isInited = true;
    }

    public static constantTemplateVO GetConstVO()
    {
        return constantTemplateVODataCenter.GetTemplateVO(1, true);
    }
}
