using UnityEngine;

/// <summary>
/// 当前对象的定位数据
/// </summary>
[System.Serializable]
public class PositioningData {
    /// <summary>
    /// 具体位置
    /// </summary>
    public Vector3 pos;

    /// <summary>
    /// 对象所占的大小
    /// </summary>
    public float size;

    /// <summary>
    /// 到基准点的距离
    /// </summary>
    public float dist;

    /// <summary>
    /// 打击面大小；该打击面实为正方向的大小；pos为打击面中心点
    /// </summary>
    public float range;

    /// <summary>
    /// 打击面大小的1/2；
    /// </summary>
    public float halfRange;
    
    /// <summary>
    /// 区分自己、对立阵营方位；大于0；小于0；等于0
    /// </summary>
    public float polarPos;

    /// <summary>
    /// pos-halfRange
    /// </summary>
    public float left;

    /// <summary>
    /// pos+halfRange
    /// </summary>
    public float right;

    /// <summary>
    /// Copies every field; dest must already exist.
    /// </summary>
    public static void Copy(PositioningData org, PositioningData dest) {
        dest.pos = org.pos;
        dest.size = org.size;
        dest.dist = org.dist;
        dest.range = org.range;
        dest.halfRange = org.halfRange;

        dest.polarPos = org.polarPos;
        dest.left = org.left;
        dest.right = org.right;
    }
}
