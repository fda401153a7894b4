using System.Collections.Generic;

/// <summary>
/// The places taken around an actor by those who fight it, as angles round it (polarPos, left and right edge).
/// </summary>
[System.Serializable]
public class PositioningDataList
{
    public List<PositioningData> dataList = new List<PositioningData>();

    public void Remove(PositioningData data)
    {
        if (data != null)
        {
            dataList.Remove(data);
        }
    }

    /// <summary>
    /// Whether the span of angles from left to right is clear of every place taken.
    /// </summary>
    public bool IsFree(float left, float right)
    {
        foreach (PositioningData data in dataList)
        {
            if (left < data.right && data.left < right)
            {
                return false;
            }
        }
        return true;
    }
}
