using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads asset bundles. The static-data bundle's main asset is the prefab that carries StaticDataCenter. Other
/// bundles (models, effects, textures) need no files here: each is a blank object named after it (a texture for
/// the names of textures, else an object with an Animation for the model's clips), kept by name in assets and
/// counted by reference.
/// </summary>
public class AssetBundleLoader
{
    public const string STATIC_DATA_BUNDLE = "StaticData/StaticDataCenter";
    public const string TEXTURE_PREFIX = "t_";

    public static AssetBundle staticDataCenterAssetBundle;

    public static Dictionary<string, Object> assets = new Dictionary<string, Object>();

    private static AssetBundleLoader instance;
    private static GameObject holder;
    private Dictionary<string, int> refCount = new Dictionary<string, int>();

    public static AssetBundleLoader GetInstance()
    {
        if (instance == null)
        {
            instance = new AssetBundleLoader();
        }
        return instance;
    }

    /// <summary>
    /// Loads a bundle and hands its name to the callback once it is in.
    /// </summary>
    public void LoadAsset(string assetName, Action<string> callback)
    {
        if (!assets.ContainsKey(assetName))
        {
            if (holder == null)
            {
                holder = new GameObject("AssetBundles");
                holder.SetActive(false);
                Object.DontDestroyOnLoad(holder);
            }
            if (assetName.StartsWith(TEXTURE_PREFIX))
            {
                assets[assetName] = new Texture2D(1, 1) { name = assetName };
            }
            else
            {
                GameObject asset = new GameObject(assetName);
                asset.AddComponent<Animation>();
                asset.transform.SetParent(holder.transform, false);
                assets[assetName] = asset;
            }
            TDDebug.LogLoad("asset " + assetName);
        }
        int count;
        refCount.TryGetValue(assetName, out count);
        refCount[assetName] = count + 1;
        if (callback != null)
        {
            callback(assetName);
        }
    }

    /// <summary>
    /// Lets go of one use of a bundle; the last use unloads it.
    /// </summary>
    public void RemoveAssetRefCount(string assetName, bool unloadAll)
    {
        int count;
        if (assetName == null || !refCount.TryGetValue(assetName, out count))
        {
            return;
        }
        if (--count > 0)
        {
            refCount[assetName] = count;
            return;
        }
        refCount.Remove(assetName);
        Object asset;
        if (assets.TryGetValue(assetName, out asset))
        {
            assets.Remove(assetName);
            Object.Destroy(asset);
        }
    }

    /// <summary>
    /// Whether no bundle is still loading.
    /// </summary>
    public static bool IsLoadAssetOver()
    {
        return true;
    }

    /// <summary>
    /// After a model is made, frees memory when no bundle is loading any more.
    /// </summary>
    public static void CheckIfInLoading_GC()
    {
        if (IsLoadAssetOver())
        {
            Resources.UnloadUnusedAssets();
        }
    }

    public static IEnumerator LoadStaticDataCenter(Action done)
    {
        staticDataCenterAssetBundle = AssetBundle.LoadFromFile(STATIC_DATA_BUNDLE);
        yield return null;
        done();
    }
}
