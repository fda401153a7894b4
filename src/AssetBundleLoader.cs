using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Loads asset bundles. The static-data bundle's main asset is the prefab that carries StaticDataCenter.
/// </summary>
public class AssetBundleLoader
{
    public const string STATIC_DATA_BUNDLE = "StaticData/StaticDataCenter";

    public static AssetBundle staticDataCenterAssetBundle;

    public static IEnumerator LoadStaticDataCenter(Action done)
    {
        staticDataCenterAssetBundle = AssetBundle.LoadFromFile(STATIC_DATA_BUNDLE);
        yield return null;
        done();
    }
}
