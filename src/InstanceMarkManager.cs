/// <summary>
/// Names the asset bundle of a model by its resource id; models need no files here, so every id has one.
/// </summary>
public static class InstanceMarkManager
{
    public static string GetAssetBundleNameByResourseId(int resourceID)
    {
        return "model_" + resourceID;
    }

    /// <summary>
    /// 1 for a recoloured variant of a model; the models here have none.
    /// </summary>
    public static int GetModelChangeByResourseId(int resourceID)
    {
        return 0;
    }
}
